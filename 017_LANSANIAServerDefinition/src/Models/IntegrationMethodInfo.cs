/*
 * Defines one integration method: its parameter and invocation collections, whether it is
 * predefined, a base document name, and its operation semantics. Operation semantics are exposed
 * both as an enum and as a string form that parses with Enum.Parse. XML output is skipped entirely
 * for dynamic instances.
 */
using System;
using System.Xml.Serialization;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public class IntegrationMethodInfo : DocumentBase
  {
    private string baseDocumentName;
    private IntegrationParameterInfos integrationParameterInfos;
    private InvocationInfos invocationInfos;
    private bool isPredefined;
    private OperationSemanticsFlag operationSemantics;

    /// <summary>
    /// Only the two child collections are created and linked here. BaseDocumentName stays null and
    /// OperationSemantics starts at the enum default.
    /// </summary>
    public IntegrationMethodInfo()
    {
      integrationParameterInfos = new IntegrationParameterInfos();
      integrationParameterInfos.SetParent(this);
      invocationInfos = new InvocationInfos();
      invocationInfos.SetParent(this);
    }

    public IntegrationParameterInfos IntegrationParameterInfos
    {
      get { return integrationParameterInfos; }
      set { integrationParameterInfos = (IntegrationParameterInfos) Intern(value); }
    }
    public bool IsPredefined
    {
      get { return isPredefined; }
      set { isPredefined = value; }
    }
    public InvocationInfos InvocationInfos
    {
      get { return invocationInfos; }
      set { invocationInfos = (InvocationInfos) Intern(value); }
    }
    [ConfigExclude]
    public OperationSemanticsFlag OperationSemantics
    {
      get { return operationSemantics; }
      set { operationSemantics = (OperationSemanticsFlag) Intern(value); }
    }
    public string OperationSemanticsValue
    {
      get { return OperationSemantics.ToString(); }
      set
      {
        // Null resets to None. Otherwise Enum.Parse handles the text, and an unknown name surfaces
        // as its ArgumentException, rethrown with the original stack.
        if (value == null) { OperationSemantics = OperationSemanticsFlag.None; return; }
        try
        {
          OperationSemantics = (OperationSemanticsFlag) Enum.Parse(typeof(OperationSemanticsFlag), value);
        }
        catch (ArgumentException)
        {
          throw;
        }
      }
    }
    public string BaseDocumentName
    {
      get { return baseDocumentName; }
      set { baseDocumentName = value; }
    }
    public new IntegrationMethodInfo Clone()
    {
      return (IntegrationMethodInfo) base.Clone();
    }

    protected internal override void DoWriteXml(System.Xml.XmlWriter xmlWriter, bool isRoot)
    {
      // When IsDynamic is true, nothing at all is written for this method, not even an empty
      // element, so it is absent from the XML.
      if (IsDynamic) return;
      base.DoWriteXml(xmlWriter, isRoot);
    }
  }
}
