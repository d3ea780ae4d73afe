/*
 * Fills a DataTable from a NeatCommand's text and parameters. Text starting with "DBPSP" goes to a
 * replacement class found by name in the Procedures namespace, after the parameters are copied
 * into a fresh collection. Other text runs as SQL through DatabaseCalls.ExecuteReader with an
 * array copy of the parameters. In both paths the reader is disposed as soon as the table has
 * loaded it.
 */
using System;
using System.Data;

namespace MiraTro.Components.Database
{
  public class NeatDataAdapter
  {
    readonly NeatCommand _command;

    public NeatDataAdapter(NeatCommand command)
    {
      _command = command;
    }

    public void Fill(DataTable table)
    {
      var parameterSetting = new Parameter[_command.Parameters.Count];
      _command.Parameters.CopyTo(parameterSetting);

      if (_command.CommandText.StartsWith("DBPSP"))
      {
        var procedureName = PrepareParameterCollection(parameterSetting);
        var storedProcedure = GetStoredProcedureReplacement<IStoredProcedureReplacementReader>(_command.CommandText);
        using (IDataReader reader = storedProcedure.Execute(procedureName))
        {
          table.Load(reader);
        }
      }
      else
      {
        using (IDataReader reader = DatabaseCalls.ExecuteReader(_command.CommandText, parameterSetting))
        {
          table.Load(reader);
        }
      }
    }

    private static ParameterCollection PrepareParameterCollection(Parameter[] parameters)
    {
      var parameterCollection = new ParameterCollection();
      foreach (var param in parameters)
      {
        parameterCollection.Add(param.Name, param.Type);
        parameterCollection[param.Name].Value = param.Value;
      }
      return parameterCollection;
    }

    private static T GetStoredProcedureReplacement<T>(string CommandText) where T : class
    {
      var type = Type.GetType("MiraTro.Components.Database.Procedures." + CommandText, false, true);
      if (type == null)
      {
        throw new Exception("Unable to find stored procedure replacement");
      }

      return Activator.CreateInstance(type) as T;
    }
  }
}
