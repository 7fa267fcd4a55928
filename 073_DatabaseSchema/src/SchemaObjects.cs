namespace DatabaseSchema
{
	using EPO = EPO.Database.Sql;
	using Objects = EPO.Database.Sql.Objects;
	using Queries = EPO.Database.Sql.Queries;
	using Sql = EPO.Database.Sql;
	using EPO.Framework;
	using EPO.Framework.Objects;
}
