// Stand-in for IBatisNet.DataMapper, which no registry here serves: only what the project calls.
// Mapper.Instance() reads SqlMap.config from the application's folder: the ADO.NET connection
// class by type name, the connection string and the sql map files. A statement is found as
// "Namespace.Id"; #Name# in its SQL becomes a command parameter holding that property of the
// parameter object, or the parameter itself when it is a string. Dapper runs the SQL and maps
// the columns onto the resultClass ("string": the first column).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Dapper;

namespace IBatisNet.DataMapper
{
    public interface ISqlMapper
    {
        object QueryForObject(string statementName, object parameterObject);

        IList<T> QueryForList<T>(string statementName, object parameterObject);

        object Insert(string statementName, object parameterObject);
    }

    public class Mapper
    {
        private static ISqlMapper mapper;

        public static ISqlMapper Instance()
        {
            if (mapper == null)
            {
                mapper = new SqlMapper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlMap.config"));
            }
            return mapper;
        }
    }

    public class SqlMapper : ISqlMapper
    {
        private readonly Type connectionClass;
        private readonly string connectionString;
        private readonly Dictionary<string, XElement> statements = new Dictionary<string, XElement>();

        public SqlMapper(string configFile)
        {
            XElement config = XElement.Load(configFile);
            XElement database = config.Element("database");
            connectionClass = Type.GetType((string)database.Element("provider").Attribute("connectionClass"), true);
            connectionString = (string)database.Element("dataSource").Attribute("connectionString");
            foreach (XElement sqlMap in config.Descendants("sqlMap"))
            {
                XElement map = XElement.Load(Path.Combine(Path.GetDirectoryName(configFile), (string)sqlMap.Attribute("resource")));
                foreach (XElement statement in map.Element("statements").Elements())
                {
                    statements.Add(map.Attribute("namespace").Value + "." + statement.Attribute("id").Value, statement);
                }
            }
        }

        public object QueryForObject(string statementName, object parameterObject)
        {
            return Query(statementName, parameterObject).FirstOrDefault();
        }

        public IList<T> QueryForList<T>(string statementName, object parameterObject)
        {
            return Query(statementName, parameterObject).Cast<T>().ToList();
        }

        public object Insert(string statementName, object parameterObject)
        {
            DynamicParameters parameters = new DynamicParameters();
            string sql = Prepare(statementName, parameterObject, parameters);
            using (IDbConnection connection = Connect())
            {
                connection.Execute(sql, parameters);
            }
            // Always null here; the library's Insert returns the key produced by a selectKey
            // element when the statement defines one.
            return null;
        }

        private IEnumerable<object> Query(string statementName, object parameterObject)
        {
            DynamicParameters parameters = new DynamicParameters();
            string sql = Prepare(statementName, parameterObject, parameters);
            string resultClass = (string)statements[statementName].Attribute("resultClass");
            Type type = resultClass == "string" ? typeof(string) : Type.GetType(resultClass, true);
            using (IDbConnection connection = Connect())
            {
                return connection.Query(type, sql, parameters).ToList();
            }
        }

        private string Prepare(string statementName, object parameterObject, DynamicParameters parameters)
        {
            // The statement's whole text, including that of any child elements, is used, so
            // dynamic tags are not evaluated as in the library; only #Name# is replaced, not
            // $Name$, and values come from properties, not from dictionary keys as the library
            // also allows.
            return Regex.Replace(statements[statementName].Value, "#(\\w+)#", m =>
            {
                string name = m.Groups[1].Value;
                parameters.Add(name, parameterObject is string ? parameterObject : parameterObject.GetType().GetProperty(name).GetValue(parameterObject, null));
                return "@" + name;
            });
        }

        private IDbConnection Connect()
        {
            IDbConnection connection = (IDbConnection)Activator.CreateInstance(connectionClass);
            connection.ConnectionString = connectionString;
            return connection;
        }
    }
}
