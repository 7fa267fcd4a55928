// Stand-in for AutoMapper's old static API (Mapper.CreateMap / Map / DynamicMap, Profile.Configure),
// which no served AutoMapper version has. Maps public properties by name through reflection:
// same or assignable types are copied, nested objects and collections are mapped member by member,
// enums, nullables and simple values are converted; members set to Ignore() are left alone.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace AutoMapper
{
    public static class Mapper
    {
        private static readonly ConcurrentDictionary<Tuple<Type, Type>, TypeMap> Maps = new ConcurrentDictionary<Tuple<Type, Type>, TypeMap>();

        public static IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            var map = new TypeMap();
            Maps[Tuple.Create(typeof(TSource), typeof(TDestination))] = map;
            return new MappingExpression<TSource, TDestination>(map);
        }

        public static void AddProfile<TProfile>() where TProfile : Profile, new()
        {
            AddProfile(new TProfile());
        }

        public static void AddProfile(Profile profile)
        {
            profile.Run();
        }

        public static TDestination Map<TDestination>(object source)
        {
            return (TDestination)Map(source, source?.GetType() ?? typeof(object), typeof(TDestination), null);
        }

        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            return (TDestination)Map(source, typeof(TSource), typeof(TDestination), null);
        }

        public static TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
        {
            return (TDestination)Map(source, typeof(TSource), typeof(TDestination), destination);
        }

        public static TDestination DynamicMap<TSource, TDestination>(TSource source, TDestination destination)
        {
            return Map(source, destination);
        }

        public static TDestination DynamicMap<TDestination>(object source)
        {
            return Map<TDestination>(source);
        }

        internal static object Map(object source, Type sourceType, Type destType, object destination)
        {
            if (source == null) return destination ?? (destType.IsValueType ? Activator.CreateInstance(destType) : null);
            var underlying = Nullable.GetUnderlyingType(destType) ?? destType;
            if (destType.IsAssignableFrom(source.GetType()) && IsSimple(source.GetType())) return source;
            if (underlying.IsEnum) return source is string s ? Enum.Parse(underlying, s, true) : Enum.ToObject(underlying, source);
            if (IsSimple(underlying)) return underlying == typeof(string) ? source.ToString() : Convert.ChangeType(source, underlying);
            var elementType = ElementType(destType);
            if (elementType != null && source is IEnumerable items)
            {
                var sourceElement = ElementType(source.GetType()) ?? typeof(object);
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
                foreach (var item in items) list.Add(Map(item, item?.GetType() ?? sourceElement, elementType, null));
                if (destType.IsArray)
                {
                    var array = Array.CreateInstance(elementType, list.Count);
                    list.CopyTo(array, 0);
                    return array;
                }
                return list;
            }
            // When no map was created for the pair, this stub still copies by matching property
            // names, unlike AutoMapper's static Map, which throws AutoMapperMappingException for a
            // source and destination pair with no configured map.
            Maps.TryGetValue(Tuple.Create(sourceType, destType), out var map);
            if (map == null) Maps.TryGetValue(Tuple.Create(source.GetType(), destType), out map);
            if (map != null && map.IgnoreAll) return destination ?? Activator.CreateInstance(destType);
            var target = destination ?? Activator.CreateInstance(destType);
            foreach (var to in destType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                if (map != null && map.Ignored.Contains(to.Name)) continue;
                // Properties are paired here only by identical name, while AutoMapper also
                // flattens, for example filling a destination CustomerName from the source's
                // Customer.Name, and also reads parameterless Get-prefixed methods.
                var from = source.GetType().GetProperty(to.Name, BindingFlags.Public | BindingFlags.Instance);
                if (from == null || !from.CanRead || from.GetIndexParameters().Length > 0) continue;
                var value = from.GetValue(source, null);
                if (ReferenceEquals(source, target) && value == null) continue;
                to.SetValue(target, value == null ? null : to.PropertyType.IsAssignableFrom(from.PropertyType) && (IsSimple(from.PropertyType) || ReferenceEquals(source, target))
                    ? value : Map(value, from.PropertyType, to.PropertyType, null), null);
            }
            return target;
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(object) || type == typeof(byte[]);
        }

        private static Type ElementType(Type type)
        {
            if (type == typeof(string)) return null;
            if (type.IsArray) return type.GetElementType();
            var enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable?.GetGenericArguments()[0];
        }
    }

    internal class TypeMap
    {
        public readonly HashSet<string> Ignored = new HashSet<string>();
        public bool IgnoreAll;
    }

    public interface IMappingExpression<TSource, TDestination>
    {
        IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions);
        void ForAllMembers(Action<IMemberConfigurationExpression<TSource>> memberOptions);
    }

    /// <summary>
    /// Only Ignore is offered here, while AutoMapper's member options also include MapFrom,
    /// Condition and others, so no destination member can be given a custom source through this
    /// stub.
    /// </summary>
    public interface IMemberConfigurationExpression<TSource>
    {
        void Ignore();
    }

    internal class MappingExpression<TSource, TDestination> : IMappingExpression<TSource, TDestination>
    {
        private readonly TypeMap _map;

        public MappingExpression(TypeMap map)
        {
            _map = map;
        }

        public IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions)
        {
            var body = destinationMember.Body is UnaryExpression u ? u.Operand : destinationMember.Body;
            var options = new MemberOptions<TSource>();
            memberOptions(options);
            if (options.Ignored) _map.Ignored.Add(((MemberExpression)body).Member.Name);
            return this;
        }

        public void ForAllMembers(Action<IMemberConfigurationExpression<TSource>> memberOptions)
        {
            var options = new MemberOptions<TSource>();
            memberOptions(options);
            _map.IgnoreAll = options.Ignored;
        }
    }

    internal class MemberOptions<TSource> : IMemberConfigurationExpression<TSource>
    {
        public bool Ignored;

        public void Ignore()
        {
            Ignored = true;
        }
    }

    public abstract class Profile
    {
        protected virtual void Configure()
        {
        }

        internal void Run()
        {
            Configure();
        }

        protected IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            return Mapper.CreateMap<TSource, TDestination>();
        }
    }
}
