/*
 * Describes a callable function for expressions, built from an integration method context. The
 * constructor copies the method's name, display name, description and component name. The
 * return-value parameter becomes this object's own type, and every other parameter becomes an
 * ExpressionParameterInfo in the list. SetType also hands the type down to parameters that have
 * none.
 */
using System;
using LANSANIA.Adapter.Integration.Runtime;  
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Transformation.Data {
  [Serializable]
  public class ExpressionFunctiodInfo : ExpressionInfoBase {
    public ExpressionFunctiodInfo() {
      // The list must exist before SetType(null), because the override below walks it.
      expressionParameterInfos = new ExpressionParameterInfos();
      SetType(null);
    }

    public ExpressionFunctiodInfo(IIntegrationMethodContext methodContext) {
      Name = methodContext.Name;
      DisplayName = methodContext.DisplayName;
      Description = methodContext.Description;
      methodComponentContextName = methodContext.MethodComponentContext.Name;
      // Created before the loop because a return-value parameter calls SetType, which walks this
      // list. Parameters added before the return value whose TypeFullName is empty receive the
      // return type; parameters added after it keep their own.
      expressionParameterInfos = new ExpressionParameterInfos();
      foreach (IIntegrationParameterContext parameterContext in methodContext.IntegrationParameterContexts) {
        if (parameterContext.IsRetval) {
          SetType(parameterContext.Type);
        }
        else {
          ExpressionParameterInfo eepi = new ExpressionParameterInfo();
          eepi.Name = parameterContext.Name;
          eepi.DisplayName = parameterContext.DisplayName;
          eepi.Description = parameterContext.Description;
          eepi.SetType(parameterContext.Type);
          expressionParameterInfos.Add(eepi);
        }
      }
    }

    /// <summary>
    /// The base sets this object's type first. Then each parameter whose TypeFullName is empty
    /// takes the same type. With null, every field is cleared here, and empty parameters are
    /// cleared again, which changes nothing.
    /// </summary>
    public override void SetType(object type) {
      base.SetType(type);
      foreach (ExpressionParameterInfo eepi in expressionParameterInfos) {
        if (eepi.TypeFullName == string.Empty) {
          eepi.SetType(type);
        }
      }
    }

    // Private members
    // Private data
    private ExpressionParameterInfos expressionParameterInfos;

    public ExpressionParameterInfos ExpressionParameterInfos {
      get { return expressionParameterInfos; }
      set { expressionParameterInfos = value; }
    }

    private string methodComponentContextName;
    public string MethodComponentContextName {
      get { return methodComponentContextName; }
      set { methodComponentContextName = value; }
    }

    /// <summary>
    /// Hides the base Clone so callers get this type back, then gives the copy the result of the
    /// parameter list's own Clone in place of the original's list.
    /// </summary>
    public new ExpressionFunctiodInfo Clone() {
      ExpressionFunctiodInfo returnValue = (ExpressionFunctiodInfo)base.Clone();
      returnValue.expressionParameterInfos = this.expressionParameterInfos.Clone();
      return returnValue;
    }

  }
}
