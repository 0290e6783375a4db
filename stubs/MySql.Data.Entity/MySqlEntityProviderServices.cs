// Stand-in for the MySQL provider of System.Data.Entity (EF4): the provider services. A command tree becomes a
// MySqlCommand holding the generated SQL and the tree's parameters; its reader hands each column back in the CLR
// type the tree's result row expects (the MariaDB column may be wider or narrower than the model's property).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Globalization;
using MySql.Data.MySqlClient;

namespace MySql.Data.Entity
{
    public sealed class MySqlEntityProviderServices : DbProviderServices
    {
        public static readonly MySqlEntityProviderServices Instance = new MySqlEntityProviderServices();
        private static readonly Lazy<MySqlEntityProviderManifest> manifest = new Lazy<MySqlEntityProviderManifest>(() => new MySqlEntityProviderManifest());

        protected override string GetDbProviderManifestToken(DbConnection connection) => "5.5";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => manifest.Value;

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var generator = new SqlGenerator();
            string sql = generator.Generate(commandTree);
            return new CommandDefinition(sql, generator.Parameters, generator.ColumnTypes);
        }

        private sealed class CommandDefinition : DbCommandDefinition
        {
            private readonly string sql;
            private readonly List<MySqlParameter> parameters;
            private readonly Type[] columnTypes;

            public CommandDefinition(string sql, List<MySqlParameter> parameters, Type[] columnTypes)
            {
                this.sql = sql; this.parameters = parameters; this.columnTypes = columnTypes;
            }

            public override DbCommand CreateCommand()
            {
                var command = new MySqlCommand(sql);
                foreach (var p in parameters)
                    command.Parameters.Add(new MySqlParameter(p.ParameterName, p.Value) { DbType = p.DbType });
                return new TypedCommand(command, columnTypes);
            }
        }
    }

    /// <summary>A MySqlCommand whose reader converts each column to the type the command tree expects.</summary>
    internal sealed class TypedCommand : DbCommand
    {
        private readonly MySqlCommand inner;
        private readonly Type[] columnTypes;

        public TypedCommand(MySqlCommand inner, Type[] columnTypes) { this.inner = inner; this.columnTypes = columnTypes; }

        public override string CommandText { get => inner.CommandText; set => inner.CommandText = value; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        public override bool DesignTimeVisible { get => inner.DesignTimeVisible; set => inner.DesignTimeVisible = value; }
        protected override DbConnection DbConnection { get => inner.Connection; set => inner.Connection = (MySqlConnection)value; }
        protected override DbTransaction DbTransaction { get => inner.Transaction; set => inner.Transaction = (MySqlTransaction)value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;
        public override void Cancel() => inner.Cancel();
        public override void Prepare() => inner.Prepare();
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        public override int ExecuteNonQuery() => inner.ExecuteNonQuery();
        public override object ExecuteScalar() => inner.ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => new TypedReader(inner.ExecuteReader(behavior), columnTypes);
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A MySqlDataReader whose values come back in the CLR types of the command tree's result row.</summary>
    internal sealed class TypedReader : DbDataReader
    {
        private readonly MySqlDataReader inner;
        private readonly Type[] types;

        public TypedReader(MySqlDataReader inner, Type[] types) { this.inner = inner; this.types = types; }

        private static object Convert(object value, Type type)
        {
            if (value == null || value is DBNull || type == null || type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(Guid)) return value is byte[] b ? new Guid(b) : new Guid(value.ToString());
            if (type == typeof(TimeSpan)) return value is DateTime d ? d.TimeOfDay : TimeSpan.Parse(value.ToString(), CultureInfo.InvariantCulture);
            if (value is MySql.Data.Types.MySqlDateTime m) return Convert(m.GetDateTime(), type);
            if (value is TimeSpan t && type == typeof(DateTime)) return DateTime.MinValue + t;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private Type TypeOf(int i) => i < types.Length ? types[i] : null;

        public override object GetValue(int ordinal) => Convert(inner.GetValue(ordinal), TypeOf(ordinal));
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override Type GetFieldType(int ordinal) => TypeOf(ordinal) ?? inner.GetFieldType(ordinal);
        public override bool IsDBNull(int ordinal) => inner.IsDBNull(ordinal);
        public override bool GetBoolean(int ordinal) => (bool)GetValue(ordinal);
        public override byte GetByte(int ordinal) => (byte)GetValue(ordinal);
        public override char GetChar(int ordinal) => (char)GetValue(ordinal);
        public override DateTime GetDateTime(int ordinal) => (DateTime)GetValue(ordinal);
        public override decimal GetDecimal(int ordinal) => (decimal)GetValue(ordinal);
        public override double GetDouble(int ordinal) => (double)GetValue(ordinal);
        public override float GetFloat(int ordinal) => (float)GetValue(ordinal);
        public override Guid GetGuid(int ordinal) => (Guid)GetValue(ordinal);
        public override short GetInt16(int ordinal) => (short)GetValue(ordinal);
        public override int GetInt32(int ordinal) => (int)GetValue(ordinal);
        public override long GetInt64(int ordinal) => (long)GetValue(ordinal);
        public override string GetString(int ordinal) => (string)GetValue(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);
        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int FieldCount => inner.FieldCount;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int RecordsAffected => inner.RecordsAffected;
        public override int Depth => inner.Depth;
        public override bool NextResult() => inner.NextResult();
        public override bool Read() => inner.Read();
        public override void Close() => inner.Close();
        public override DataTable GetSchemaTable() => inner.GetSchemaTable();
        public override IEnumerator GetEnumerator() => ((IEnumerable)inner).GetEnumerator();
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }
}
