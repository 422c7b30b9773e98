/*
 * Reads, inserts and updates PostgreSQL rows for a model type by reflection, binding every public
 * field as a same-named parameter. Each call opens its own connection from the "db" connection
 * string, and Run copies the first returned row into a new model or gives null.
 */
using System;
using System.Configuration;
using System.Linq;
using Npgsql;

namespace QuasaLia.WADAL;

// The DAL of a table named as the model's class, plural, whose columns are its fields in order, the first the key.
public class Table<T> where T : class, new()
{
    static readonly System.Reflection.FieldInfo[] fields = typeof(T).GetFields();
    static readonly string table = typeof(T).Name + "s", key = fields[0].Name, values = "@" + string.Join(",@", fields.Select(f => f.Name));

    public T GetModel(object id)
    {
        var model = new T();
        fields[0].SetValue(model, id);
        // Only the key is set, yet every field is still bound; the query uses just the key.
        return Run($"select * from {table} where {key}=@{key}", model);
    }

    public void Add(T model) => Run($"insert into {table} values({values})", model);

    public void Update(T model) => Run($"update {table} set ({values.Replace("@", "")})=row({values}) where {key}=@{key}", model);

    static T Run(string sql, T model)
    {
        using var cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["db"].ConnectionString);
        using var cmd = new NpgsqlCommand(sql, cn);
        foreach (var f in fields)
            cmd.Parameters.AddWithValue(f.Name, f.GetValue(model) ?? DBNull.Value);
        cn.Open();
        var r = cmd.ExecuteReader();
        if (!r.Read()) return null;
        var row = new T();
        foreach (var f in fields)
            f.SetValue(row, r[f.Name] is DBNull ? null : r[f.Name]);
        return row;
    }
}
