/*
 * Produces and compiles source code for custom correlation expressions. It builds a CodeDOM
 * template class derived from CorrelationExpression and renders CodeDOM into text. It also creates
 * InvokeFunctoid call snippets from method contexts. It compiles user code in memory, rejecting
 * any result that lacks a CorrelationExpression subclass. In every method, CodeLanguages.CSharp
 * selects the C# provider and any other value selects Visual Basic. Rendered text can have several
 * namespace prefixes stripped by CleanUpCode, which works because the template imports those
 * namespaces.
 */
using System;
using System.IO;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Controls;
using LANSANIA.Server.Extension.Correlation;
using LANSANIA.Server.Extension.Correlation.UI;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Controls.CodeEditor;

namespace LANSANIA.Server.Extension.Correlation.UI.ExpressionBased
{
	/// <summary>
    /// Summary description for CodeFactory.
	/// </summary>
    public class CodeFactory
    {
		/// <summary>
		/// Holds no state, so one instance can serve any number of calls.
		/// </summary>
		public CodeFactory()
		{
		}
        

        ///Generates a CodeCompileUnit holding a template for a custom correlation expression.
        public CodeCompileUnit GetCorrelationExpressionTemplate(Correlation correlation)
        {
            // Builds a class "CustomCorrelationExpression" in namespace "LANSANIA.CustomCorrelations"
            // that derives from CorrelationExpression, so CompileCode's check for such a subclass
            // passes for an unedited template.
            CodeCompileUnit compileUnit = new CodeCompileUnit();
            CodeNamespace nameSpace = new CodeNamespace("LANSANIA.CustomCorrelations");
            CodeTypeDeclaration type = new CodeTypeDeclaration("CustomCorrelationExpression");

            compileUnit.Namespaces.Add(nameSpace);
            nameSpace.Types.Add(type);
            nameSpace.Imports.Add(new CodeNamespaceImport("System"));
            nameSpace.Imports.Add(new CodeNamespaceImport("System.Collections"));
            nameSpace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Integration"));
            nameSpace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data"));
            nameSpace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data.Types"));
            nameSpace.Imports.Add(new CodeNamespaceImport("LANSANIA.Server.Extension.Correlation"));

            type.IsClass = true;
            type.TypeAttributes = TypeAttributes.Public;

            type.BaseTypes.Add(typeof(CorrelationExpression));

            CodeMemberMethod correlate = new CodeMemberMethod();
            correlate.Name = "Correlate";
            correlate.ReturnType = new CodeTypeReference(typeof(object));
            correlate.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "source"));
            correlate.Attributes = MemberAttributes.Public | MemberAttributes.Override;
            // The generated Correlate casts its object argument to the correlation's SourceType
            // and returns whatever CorrelateInternal returns.
            correlate.Statements.Add
                (
                    new CodeMethodReturnStatement
                    (
                        new CodeMethodInvokeExpression
                        (
                            null,
                            "CorrelateInternal",
                            new CodeCastExpression
                            (
                                correlation.SourceType,
                                new CodeVariableReferenceExpression("source")
                            )
                        )
                    )
                );
            type.Members.Add(correlate);

            // CorrelateInternal is typed with SourceType in and TargetType out but gets no
            // statements, leaving its body for the user to write.
            CodeMemberMethod inboundMethod = new CodeMemberMethod();
            inboundMethod.Name = "CorrelateInternal";
            inboundMethod.ReturnType = new CodeTypeReference(correlation.TargetType);
            inboundMethod.Parameters.Add(new CodeParameterDeclarationExpression(correlation.SourceType, "source"));
            type.Members.Add(inboundMethod);

            return compileUnit;
        }

        /// <summary>
        /// BracingStyle "C" puts braces on their own lines. When cleanUpCode is true, fully
        /// qualified names from the three stripped namespaces come out short.
        /// </summary>
        public string GenerateCodeFromUnit(CodeCompileUnit unit, CodeLanguages language, bool cleanUpCode)
        {
            //Setups.
            StringWriter sw = new StringWriter();
            CodeDomProvider provider =
                (language == CodeLanguages.CSharp) ? (CodeDomProvider)new CSharpCodeProvider() : (CodeDomProvider)new VBCodeProvider();

            CodeGeneratorOptions options = new CodeGeneratorOptions();
            options.BracingStyle = "C";

            provider.GenerateCodeFromCompileUnit(unit, sw, options);

            if (cleanUpCode)
            {
                return CleanUpCode(sw.ToString());
            }
            else
            {
                return sw.ToString();
            }
        }

		/// <summary>
		/// Compiles into an in-memory library with debug information, and warnings do not fail the
		/// build.
		/// </summary>
		public CompilerResults CompileCode(string[] code, CodeLanguages language, string[] customReferences, Assembly[] customAssemblies)
		{
			//Create Code provider
			CompilerErrorCollection ers;
            CodeDomProvider provider =
                (language == CodeLanguages.CSharp) ? (CodeDomProvider)new CSharpCodeProvider() : (CodeDomProvider)new VBCodeProvider();

            
            CompilerResults results;
            CompilerParameters parameters = new CompilerParameters();

            parameters.GenerateExecutable = false;
            parameters.GenerateInMemory = true;
            parameters.TreatWarningsAsErrors = false;
            parameters.IncludeDebugInformation = true;

            // The compiled code can only use types from these two assemblies plus what the
            // provider references by default.
            parameters.ReferencedAssemblies.Add(Assembly.GetAssembly(typeof(AisDocument)).Location);
            parameters.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);

            results = provider.CompileAssemblyFromSource(parameters, code);
            ers = results.Errors;
            // The subclass check only runs when compilation produced no errors. Its synthetic
            // error is added to results.Errors itself, so callers see the failure through the
            // returned results.
            if (ers.Count == 0 && !HasCorrelationExpressionClass(results.CompiledAssembly))
            {
                string msg = "Codeblock must contain a member deriving from {0}";
                string errorText = String.Format(msg, typeof(CorrelationExpression).FullName);

                // An empty file name and zero line and column mark an error that is not tied to
                // any source location.
                ers.Add(new CompilerError("", 0, 0, "0001", errorText));
            }

            return results;
        }

        /// <summary>
        /// Compiles exactly as CompileCode does but returns only the errors; an empty collection
        /// means the code compiled and contains a CorrelationExpression subclass.
        /// </summary>
        public CompilerErrorCollection CompileCodeBlock(string[] code, CodeLanguages language, string[] customReferences, Assembly[] customAssemblies)
        {
            return CompileCode(code, language, customReferences, customAssemblies).Errors;
        }

        /// <summary>
        /// Plain text replacement anywhere in the code, including string literals. For example,
        /// "LANSANIA.Adapter.Data.Types.Identity" becomes "Identity". Names under deeper namespaces
        /// keep their remainder, so "LANSANIA.Server.Extension.Correlation.UI.X" becomes "UI.X".
        /// </summary>
        private string CleanUpCode(string code)
        {
            code = code.Replace("LANSANIA.Server.Extension.Correlation.", "");
            code = code.Replace("LANSANIA.Adapter.Integration.", "");
            code = code.Replace("LANSANIA.Adapter.Data.Types.", "");

            return code;
        }

        /// <summary>
        /// IsSubclassOf also accepts indirect subclasses, but CorrelationExpression itself never
        /// matches; the first match ends the search.
        /// </summary>
        public bool HasCorrelationExpressionClass(Assembly expressionAssembly)
        {
            foreach (Type type in expressionAssembly.GetTypes())
            {
                if (type.IsSubclassOf(typeof(CorrelationExpression)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a call of the form InvokeFunctoid("component", "method", ...) as text, using the
        /// component and method context names. Parameter context 0 is treated as the return value:
        /// it is left out of the arguments and decides the cast.
        /// </summary>
        public string GenerateCodeFromMethodContext(IIntegrationMethodContext info, CodeLanguages language)
        {
            CodeMethodInvokeExpression invoke = new CodeMethodInvokeExpression();

            invoke.Method = new CodeMethodReferenceExpression(null, "InvokeFunctoid");

            invoke.Parameters.Add(new CodePrimitiveExpression(((IContext) info.MethodComponentContext).Name));
            invoke.Parameters.Add(new CodePrimitiveExpression(((IContext) info).Name));

            // Starts at 1 because index 0 holds the return type. Each argument is a raw snippet of
            // type name and parameter name, such as "System.String id", which leaves a typed
            // placeholder for the user to replace.
            for (int i = 1; i < info.IntegrationParameterContexts.Count; i++)
            {
                invoke.Parameters.Add(new CodeSnippetExpression(info.IntegrationParameterContexts[i].Type.FullName + " " + ((IContext) info.IntegrationParameterContexts[i]).Name));
            }

            CodeExpression expression = invoke;
            
            // A void return gets no cast. Any other type wraps the call in a cast, because
            // InvokeFunctoid returns object.
            if (info.IntegrationParameterContexts[0].Type != typeof(void))
            {
                expression = new CodeCastExpression(info.IntegrationParameterContexts[0].Type, invoke);
            }
            
            StringWriter sw = new StringWriter();

            CodeDomProvider provider =
                (language == CodeLanguages.CSharp) ? (CodeDomProvider)new CSharpCodeProvider() : (CodeDomProvider)new VBCodeProvider();

            CodeGeneratorOptions options = new CodeGeneratorOptions();
            options.BlankLinesBetweenMembers = true;

            provider.GenerateCodeFromExpression(expression, sw, options);

            return CleanUpCode(sw.ToString());
        }
	}
}
