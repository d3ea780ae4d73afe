/*
 * Defines the parameters a NeatCommand carries and the list that holds them. Every Parameter
 * constructor starts with Direction set to Input. ParameterCollection is a List that adds a helper
 * for typed parameters and a lookup by name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MiraTro.Components.Database
{
  public class Parameter 
  {
    public Parameter()
    {
      Direction = ParameterDirection.Input;
    }
    public Parameter(string name, SqlDbType type, object value) : this()
    {
      Name = name;
      Type = type;
      Value = value;
    }

    /// <summary>
    /// Type keeps its default, SqlDbType.BigInt, because this overload does not set it.
    /// </summary>
    public Parameter(string name, object value) : this()
    {
      Name = name;
      Value = value;
    }

    public Parameter(string name, SqlDbType type) : this()
    {
      Name = name;
      Type = type;
    }

    public Parameter(string name, SqlDbType type, int size)
      : this()
    {
      Name = name;
      Type = type;
      Size = size;
    }

    public ParameterDirection Direction { get; set; }
    public int Size { get; set; }
    public string SourceColumn { get; set; }
    public string Name { get; set; }
    public SqlDbType Type { get; set; }
    public object Value { get; set; }

    public static Parameter New(string name, object value)
    {
      return new Parameter(name, value);
    }

    public static Parameter New(string name, SqlDbType type)
    {
      return new Parameter(name, type);
    }
  }

  public class ParameterCollection : List<Parameter>
  {
    /// <summary>
    /// Returns the added parameter so its Value can be set next; duplicate names are not rejected.
    /// </summary>
    public Parameter Add(string parameterName, SqlDbType type)
    {
      var parameter = Parameter.New(parameterName, type);
      Add(parameter);
      return parameter;
    }

    /// <summary>
    /// A linear, case-insensitive search returns the first match, so with duplicate names later
    /// entries can't be reached by name. A missing name throws KeyNotFoundException. A null key
    /// throws NullReferenceException, and so does a null Name met before the match.
    /// </summary>
    public Parameter this[string key]
    {
      get
      {
        foreach (var parameter in this)
        {
          if (parameter.Name.ToUpper() == key.ToUpper())
          {
            return parameter;
          }
        }
        throw new KeyNotFoundException(key + " does not exist in parameter collection");
      }
    }
  }
}
