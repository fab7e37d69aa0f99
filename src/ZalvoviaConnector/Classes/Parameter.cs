/*
 * Carries one query parameter's name, database type, direction and value, all set once in the
 * constructor, for collecting into Parameters and passing to DatabaseContext queries.
 */
using System.Data;

namespace ZalvoviaConnector.Classes
{
    public class Parameter
    {
        public Parameter(string name, DbType type, ParameterDirection direction, object value)
        {
            Name = name;
            Type = type;
            Direction = direction;
            Value = value;
        }

        public string Name { get; }
        public DbType Type { get; }
        public ParameterDirection Direction { get; }
        public object Value { get; }
    }
}
