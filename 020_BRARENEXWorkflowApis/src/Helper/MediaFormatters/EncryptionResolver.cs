/*
 * Defines a Json.NET contract resolver whose property list and nested value provider control how
 * each member is read and written during serialization. As shown, the constructors keep none of
 * their arguments, and every method returns null or does nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Helper.MediaFormatters
{
    public class EncryptionResolver : DefaultContractResolver
    {
        private byte[] _encryptionKey;
        public EncryptionResolver(string encryptionKey)
        {
        }
        /// <summary>
        /// Returns null for every type instead of the base class's property list.
        /// </summary>
        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            return null;
        }
        private class EncryptedValueProvider : IValueProvider
        {
            private object _targetProperty;
            private object _encryptionKey;
            public EncryptedValueProvider(PropertyInfo targetProperty, byte[] encryptionKey)
            {
            }
            public object GetValue(object target)
            {
                return default(object);
            }
            public void SetValue(object target, object value)
            {
            }
        }
    }
}
