/*
 * Builds CodeDOM trees for transformation classes, renders them as C# or Visual Basic source, and
 * compiles that source into assemblies on disk. An expression tree from the designer becomes a
 * flat list of statements: a recursive walk declares one numbered local per node and fills it from
 * a source, the target, a constant, a nested functoid call, an inline if or a try, and the root
 * local becomes the method result. Templates for hand-written code blocks, filters and collection
 * matches are built as trees too, and each component gets a base class whose typed method user
 * code overrides. CompileTransformation ties these together: it renders every unit of a model,
 * embeds the model XML as a resource that the generated base class reads back, and hands all
 * sources to a single compiler run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.CodeDom;
using LANSANIA.Adapter.Data.Types;
using System.Reflection.Emit;
using LANSANIA.Transformation.Data;
using LANSANIA.Adapter.Data;
using System.Reflection;
using System.IO;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System.Collections;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Transformation.CodeGen
{
	/// <summary>
	/// Has no fields, so any instance works like any other; callers obtain one through Current,
	/// since the constructor is private.
	/// </summary>
	public class CodeFactory
	{
		private CodeFactory()
		{
			
		}

	    /// <summary>
	    /// Entry point for a designer expression. A FilterCriteria expression becomes a filter
	    /// class with a Match method, and every other expression type becomes a property
	    /// transformation that writes the target. Both builders receive only the root parameter
	    /// info, so the whole expression tree must hang off it.
	    /// </summary>
	    public CodeCompileUnit CreateFunctoidPropertyTransformation(ExpressionInfo expressionInfo, TransformationLanguage language, TransformationProperty target, TransformationProperty[] sources, string componentId)
		{
		    if (expressionInfo.ExpressionType == ExpressionType.FilterCriteria)
		    {
		        return CreateFunctoidFilterTransformation(expressionInfo.ExpressionParameterInfo, language, target, sources, componentId);
		    }

            return CreateFunctoidPropertyTransformation(expressionInfo.ExpressionParameterInfo, language, target, sources, componentId);
		}

        #region create functoid transformation
        /// <summary>
        /// The generated class derives from ExpressionFilterCriteria and is tagged with the
        /// component id. Its UseDefaultElement returns true unconditionally, and its Match returns
        /// the root local of the expression, so the expression has to yield a value that can be
        /// returned as bool. Match has no target parameter, so null is passed where the walk
        /// expects the target expression.
        /// </summary>
        private CodeCompileUnit CreateFunctoidFilterTransformation(ExpressionParameterInfo expressionParameterInfo, TransformationLanguage language, TransformationProperty target, TransformationProperty[] sources, string componentId)
        {
            CodeCompileUnit unit = new CodeCompileUnit();

            int versionNumber = GetRandomNumber();

            CodeStatementCollection codeStatementCollection = new CodeStatementCollection();
            CodeMethodReturnStatement codeMethodReturnStatement;

            // The random suffix keeps class names apart between calls: target Price with a draw of
            // 4821 gives PriceFunctoidFilter_4821.
            string className = target.Name + "FunctoidFilter_" + versionNumber.ToString();
            string parameterPrefix = "param";

            // Passed by ref through the whole recursive walk, so every generated local gets its
            // own name: param0 for the root, then param1, param2 and so on, in the order nodes are
            // visited.
            int count = 0;

            CodeNamespace customNamespace = new CodeNamespace("LANSANIA.CustomTransformations");
            unit.Namespaces.Add(customNamespace);
 
            customNamespace.Imports.Add(new CodeNamespaceImport("System"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Transformation"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data.Types"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Integration"));

            CodeTypeDeclaration customClass = new CodeTypeDeclaration();
            customClass.Name = className;
            customClass.IsClass = true;
            customClass.TypeAttributes = TypeAttributes.Public;
            customClass.BaseTypes.Add(typeof(ExpressionFilterCriteria));
            // The attribute argument is the component id as a string literal, which is how the
            // generated class is tied back to its component.
            customClass.CustomAttributes.Add(new CodeAttributeDeclaration("ExpressionFilter", new CodeAttributeArgument(new CodePrimitiveExpression(componentId))));

            customNamespace.Types.Add(customClass);

            /*===================== UseDefaultElement() =====================*/
            CodeMemberMethod defaultMethodWithArgs = new CodeMemberMethod();
            defaultMethodWithArgs.Name = "UseDefaultElement";
            defaultMethodWithArgs.ReturnType = new CodeTypeReference(typeof(bool));
            defaultMethodWithArgs.Attributes = MemberAttributes.Override | MemberAttributes.Public;
            customClass.Members.Add(defaultMethodWithArgs);

            CodeParameterDeclarationExpression itemDefinitionParameter = new CodeParameterDeclarationExpression(typeof(AisDocument), "defaultMember");
            defaultMethodWithArgs.Parameters.Add(itemDefinitionParameter);

            codeMethodReturnStatement = new CodeMethodReturnStatement(new CodePrimitiveExpression(true));
            defaultMethodWithArgs.Statements.Add(codeMethodReturnStatement);
            /*===============================================================*/


            /*===================== 'Match' transformation method =====================*/
            CodeMemberMethod noDefaultMethodWithArgs = new CodeMemberMethod();
            noDefaultMethodWithArgs.Name = "Match";
            noDefaultMethodWithArgs.ReturnType = new CodeTypeReference(typeof(bool));
            noDefaultMethodWithArgs.Attributes = MemberAttributes.Override | MemberAttributes.Public;
            customClass.Members.Add(noDefaultMethodWithArgs);

            // The name must stay "sources", because the walk refers to the parameter through a
            // variable reference built from that same name.
            CodeParameterDeclarationExpression arrayParameterDeclarationExpression3 = new CodeParameterDeclarationExpression(typeof(AisProperty[]), "sources");
            noDefaultMethodWithArgs.Parameters.Add(arrayParameterDeclarationExpression3);

            CodeVariableReferenceExpression sourceParamExpression = new CodeVariableReferenceExpression("sources");

            // Appends the declarations and assignments for the whole tree to
            // codeStatementCollection and returns the root local. The return statement is added to
            // the same collection afterwards, so it runs only after every local has been assigned.
            CodeVariableReferenceExpression localVar = FunctoidPropertyTransformationAddSource(expressionParameterInfo, ref count, parameterPrefix, ref codeStatementCollection, target, sources, null, sourceParamExpression);

            codeMethodReturnStatement = new CodeMethodReturnStatement(localVar);
            codeStatementCollection.Add(codeMethodReturnStatement);

            // Statements appended during the walk reach the method only here, after the collection
            // is complete.
            noDefaultMethodWithArgs.Statements.AddRange(codeStatementCollection);
            /*===========================================================================*/

            GenerateCodeFromUnit(unit, language);

            return unit;
        }

        /// <summary>
        /// The generated class derives from PropertyTransformation, carries a CodeBlock attribute
        /// with the component id, and overrides the protected ProcessTransformation(target,
        /// sources). Its body evaluates the tree into locals, stores the root local in target.Value
        /// and then sets target.Updated to true. Because of that order, Updated stays unset when
        /// evaluation throws.
        /// </summary>
        private CodeCompileUnit CreateFunctoidPropertyTransformation(ExpressionParameterInfo expressionParameterInfo, TransformationLanguage language, TransformationProperty target, TransformationProperty[] sources, string componentId)
        {
            CodeCompileUnit unit = new CodeCompileUnit();

            int versionNumber = GetRandomNumber();
            CodeAssignStatement codeAssignStatement;

            CodeStatementCollection codeStatementCollection = new CodeStatementCollection();

            // For target Price and a draw of 4821 the class is named
            // PriceFunctoidTransformation_4821.
            string className = target.Name + "FunctoidTransformation_" + versionNumber.ToString();

            string parameterPrefix = "param";

            int count = 0;

            CodeNamespace customNamespace = new CodeNamespace("LANSANIA.CustomTransformations");
            unit.Namespaces.Add(customNamespace);
 
            customNamespace.Imports.Add(new CodeNamespaceImport("System"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Transformation"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data.Types"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Integration"));

            CodeTypeDeclaration customClass = new CodeTypeDeclaration();
            customClass.Name = className;
            customClass.IsClass = true;
            customClass.TypeAttributes = TypeAttributes.Public;
            customClass.BaseTypes.Add(typeof(PropertyTransformation));
            customClass.CustomAttributes.Add(new CodeAttributeDeclaration("CodeBlock", new CodeAttributeArgument(new CodePrimitiveExpression(componentId))));

            customNamespace.Types.Add(customClass);

            /*===================== 'Process' transformation method =====================*/
            CodeMemberMethod mainMethodWithArgsAndRetVal = new CodeMemberMethod();
            mainMethodWithArgsAndRetVal.Name = "ProcessTransformation";
            mainMethodWithArgsAndRetVal.ReturnType = new CodeTypeReference(typeof(void));
            mainMethodWithArgsAndRetVal.Attributes = MemberAttributes.Override | MemberAttributes.Family;
            customClass.Members.Add(mainMethodWithArgsAndRetVal);

            CodeParameterDeclarationExpression primitiveParameterDeclarationExpression = new CodeParameterDeclarationExpression(typeof(AisProperty), "target");
            mainMethodWithArgsAndRetVal.Parameters.Add(primitiveParameterDeclarationExpression);

            CodeParameterDeclarationExpression arrayParameterDeclarationExpression2 = new CodeParameterDeclarationExpression(typeof(AisProperty[]), "sources");
            mainMethodWithArgsAndRetVal.Parameters.Add(arrayParameterDeclarationExpression2);

            CodeVariableReferenceExpression targetParamExpression = new CodeVariableReferenceExpression("target");
            CodeVariableReferenceExpression sourceParamExpression = new CodeVariableReferenceExpression("sources");

            // Both parameters are passed as variable references, so tree nodes can read members of
            // the target and index into the runtime sources array.
            CodeVariableReferenceExpression localVar = FunctoidPropertyTransformationAddSource(expressionParameterInfo, ref count, parameterPrefix, ref codeStatementCollection, target, sources, targetParamExpression, sourceParamExpression);
            CodeFieldReferenceExpression targetValue = new CodeFieldReferenceExpression(targetParamExpression, "Value");
            
            // The root local holds the value already converted to the declared type of the root
            // node, and it is assigned as is.
            codeAssignStatement = new CodeAssignStatement(targetValue, localVar);
            codeStatementCollection.Add(codeAssignStatement);

            CodeFieldReferenceExpression targetUpdated = new CodeFieldReferenceExpression(targetParamExpression, "Updated");

            codeAssignStatement = new CodeAssignStatement(targetUpdated, new CodePrimitiveExpression(true));
            codeStatementCollection.Add(codeAssignStatement);

            mainMethodWithArgsAndRetVal.Statements.AddRange(codeStatementCollection);
            /*===========================================================================*/

            GenerateCodeFromUnit(unit, language);

            return unit;
        }


        /// <summary>
        /// Emits code for one parameter node. It declares a local named prefix plus the counter,
        /// typed from the node's assembly-qualified type name, and raises the counter before
        /// recursing so children get higher numbers. The local is filled from the first non-null
        /// of: a property, a nested functoid, a constant; with none of these it is set to null.
        /// Example: a root functoid with two constant arguments yields param0 declared, then param1
        /// and param2 declared and assigned, then param0 assigned from InvokeFunctoid(context,
        /// name, param1, param2).
        /// </summary>
        private CodeVariableReferenceExpression FunctoidPropertyTransformationAddSource(ExpressionParameterInfo expressionParameterInfo, ref int count, string parameterPrefix, ref CodeStatementCollection codeStatementCollection, TransformationProperty target, TransformationProperty[] sources, CodeVariableReferenceExpression targetParameter, CodeVariableReferenceExpression sourceParameter)
        {
            CodeAssignStatement codeAssignStatement;
            CodeCastExpression cast;

            string parameterName = parameterPrefix + count.ToString();
            Type parameterType = Type.GetType(expressionParameterInfo.TypeAssemblyQualifiedName);
            // Raised before any recursion, so this node's number is reserved before its children
            // claim theirs.
            count++;

            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(parameterType, parameterName);
            codeStatementCollection.Add(variableDeclarationStatement);

            CodeVariableReferenceExpression localVar = new CodeVariableReferenceExpression(parameterName); 

            // The checks run in a fixed priority: a node that carries both a property and a
            // functoid is treated as a property.
            if (expressionParameterInfo.TransformationProperty != null)
            {
                cast = FunctoidPropertyTransformationAddSource(expressionParameterInfo.TransformationProperty, expressionParameterInfo.FromSourceDocument, expressionParameterInfo.TransformationPropertyMember, parameterType, target, 
                    sources, targetParameter, sourceParameter);
                codeAssignStatement = new CodeAssignStatement(localVar, cast);
            }
            else if (expressionParameterInfo.ExpressionFunctiodInfo != null)
            {
                cast = FunctoidPropertyTransformationAddSource(expressionParameterInfo.ExpressionFunctiodInfo, parameterType, ref count, parameterPrefix, ref codeStatementCollection, target, 
                    sources, targetParameter, sourceParameter);
                codeAssignStatement = new CodeAssignStatement(localVar, cast);
            }
            else if (expressionParameterInfo.ConstantValue != null)
            {
                cast = FunctoidPropertyTransformationAddConstant(expressionParameterInfo.ConstantValue, parameterType);
                codeAssignStatement = new CodeAssignStatement(localVar, cast);
            }
            else
            {
                codeAssignStatement = new CodeAssignStatement(localVar, new CodePrimitiveExpression(null));
            }

            // Added after whatever statements the recursive branches appended, so the children's
            // locals are assigned before this local reads them.
            codeStatementCollection.Add(codeAssignStatement);

            return localVar;
        }

        /// <summary>
        /// Returns the expression that reads a property's value. A property flagged as coming from
        /// the source document is looked up in sources by Equals and read from the runtime array at
        /// the matching index. Otherwise it is read from the target parameter, but only when its
        /// type equals the target's type. Every result passes through GetConvertExpression for the
        /// requested parameter type.
        /// </summary>
        private CodeCastExpression FunctoidPropertyTransformationAddSource(TransformationProperty transformationProperty, bool isSourceParameter, string parameterMember, Type parameterType, TransformationProperty target, TransformationProperty[] sources, CodeVariableReferenceExpression targetParameter, CodeVariableReferenceExpression sourceParameter)
        {
            // Default when nothing matches: a null cast to string, which the caller assigns to the
            // node's local.
            CodeCastExpression cast = new CodeCastExpression(typeof(string), new CodePrimitiveExpression(null));
            CodeArrayIndexerExpression codeArrayExpr;
            CodeMethodInvokeExpression codeMethodExpr;
            int count = 0;
            CodeFieldReferenceExpression codeFieldExpr;

            // Uses the source that is this property (same path and type). Its index becomes a
            // literal indexer into the runtime sources array, so the order of sources must match
            // at build time and at run time.
            if (isSourceParameter)
            {
                for (count = 0; count < sources.Length; count++)
                {
                    if (transformationProperty.Equals(sources[count]))
                    {
                        // When the requested parameter type is the runtime type of the property's
                        // type object, GetPropertyType is called on the array element. Otherwise
                        // the element is passed to GetInstanceFromProperty.
                        if (parameterType.Equals(transformationProperty.Type.GetType()))
                        {
                            // Example: a property equal to sources[2] yields
                            // sources[2].GetPropertyType(), wrapped in the conversion for the
                            // parameter type.
                            codeArrayExpr = new CodeArrayIndexerExpression(sourceParameter, new CodePrimitiveExpression(count));
                            codeMethodExpr = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(codeArrayExpr, "GetPropertyType"));
                            cast = GetConvertExpression(parameterType, codeMethodExpr);
                        }
                        else
                        {
                            codeArrayExpr = new CodeArrayIndexerExpression(sourceParameter, new CodePrimitiveExpression(count));
                            codeMethodExpr = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(null, "GetInstanceFromProperty"), codeArrayExpr);
                            cast = GetConvertExpression(parameterType, codeMethodExpr);
                        }

                        // The flag stays true whether or not a source matched. When no source
                        // matches, the target branch below is skipped and the result is a null
                        // cast to string.
                        isSourceParameter = true;
                        break;
                    }
                }
            }


            // Reached only for properties not flagged as source ones, since the flag is left true
            // after the source loop.
            if (!isSourceParameter)
            {
                // A property whose type differs from the target type leaves the null-to-string
                // default in place.
                if (transformationProperty.Type.Equals(target.Type))
                {
                    // A named member is read as a field of the target parameter. For example,
                    // member Value yields target.Value converted to the parameter type. This takes
                    // precedence over the type-based choice below.
                    if (parameterMember != null && parameterMember != String.Empty)
                    {
                        codeFieldExpr = new CodeFieldReferenceExpression(targetParameter, parameterMember);
                        cast = GetConvertExpression(parameterType, codeFieldExpr);
                    }
                    else if (parameterType.Equals(transformationProperty.Type.GetType()))
                    {
                        codeMethodExpr = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(targetParameter, "GetPropertyType"));
                        cast = GetConvertExpression(parameterType, codeMethodExpr);
                    }
                    else
                    {
                        // The target parameter itself is passed to GetInstanceFromProperty,
                        // matching how source elements are handled in the source branch.
                        codeMethodExpr = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(null, "GetInstanceFromProperty"), targetParameter);
                        cast = GetConvertExpression(parameterType, codeMethodExpr);
                    }
                }
            }


            return cast;
        }

        /// <summary>
        /// Turns a design-time constant into a literal cast to the parameter type. The raw constant
        /// is the fallback. For the listed CLR and Ais types, the constant is first converted with
        /// Convert so the literal has the right primitive kind: the string "42" for an AisInt
        /// parameter becomes (AisInt)(42) rather than a quoted string. The checks are independent
        /// ifs, so the last matching one wins.
        /// </summary>
        private CodeCastExpression FunctoidPropertyTransformationAddConstant(object constant, Type parameterType)
        {
            CodeCastExpression retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(constant));
            try
            {
                if (parameterType.Equals(typeof(int)) || parameterType.Equals(typeof(AisInt)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToInt32(constant)));
                }

                if (parameterType.Equals(typeof(bool)) || parameterType.Equals(typeof(AisBoolean)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToBoolean(constant)));
                }

                if (parameterType.Equals(typeof(byte)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToByte(constant)));
                }

                // DateTime cannot be a CodeDom primitive, so the generated code rebuilds the value
                // with new System.DateTime(ticks). The cast below requires the constant to already
                // be a boxed DateTime.
                if (parameterType.Equals(typeof(DateTime)) || parameterType.Equals(typeof(AisDateTime)))
                {
                    long tick = ((DateTime)constant).Ticks;
                    retVal = new CodeCastExpression(parameterType, new CodeObjectCreateExpression("System.DateTime", new CodePrimitiveExpression(tick)));
                }

                if (parameterType.Equals(typeof(decimal)) || parameterType.Equals(typeof(AisDecimal)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToDecimal(constant)));
                }

                if (parameterType.Equals(typeof(double)) || parameterType.Equals(typeof(AisDouble)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToDouble(constant)));
                }

                if (parameterType.Equals(typeof(short)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToInt16(constant)));
                }

                if (parameterType.Equals(typeof(int)) || parameterType.Equals(typeof(AisInt)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToInt32(constant)));
                }

                if (parameterType.Equals(typeof(long)) || parameterType.Equals(typeof(AisLong)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToInt64(constant)));
                }
                if (parameterType.Equals(typeof(float)) || parameterType.Equals(typeof(AisSingle)))
                {
                    retVal = new CodeCastExpression(parameterType, new CodePrimitiveExpression(Convert.ToSingle(constant)));
                }
            }
            catch (System.Exception)
            {
            }
            // A failed conversion is swallowed. retVal then keeps what it held before the throw:
            // the cast of the raw constant, or a result set by an earlier check.
            return retVal;
        }

        /// <summary>
        /// Emits a functoid node. Internal editor functoids named InlineIF, or whose name contains
        /// Try, are expanded into control flow. Any other functoid evaluates each argument into its
        /// own local, then becomes InvokeFunctoid(contextName, name, arg0, arg1, ...) converted to
        /// the parameter type. Arguments are evaluated left to right before the call, because their
        /// statements are appended to the shared collection as each one is built.
        /// </summary>
        private CodeCastExpression FunctoidPropertyTransformationAddSource(ExpressionFunctiodInfo expressionFunctiodInfo, Type parameterType, ref int count, string parameterPrefix, ref CodeStatementCollection codeStatementCollection, TransformationProperty target, TransformationProperty[] sources, CodeVariableReferenceExpression targetParameter, CodeVariableReferenceExpression sourceParameter)
        {
            CodeCastExpression retVal;

            // Only the editor's internal context gets the special expansions; a functoid named
            // InlineIF from another context is invoked like any other.
            if (expressionFunctiodInfo.MethodComponentContextName.Equals(ExpressionInternalFunctoidContext.AISExpressionEditorInternal.ToString()))
            {
                // inline if
                if (expressionFunctiodInfo.Name == ExpressionInternalFunctoids.InlineIF.ToString())
                {
                    retVal = FunctoidPropertyTransformationAddIIF(expressionFunctiodInfo, parameterType, ref count, parameterPrefix, ref codeStatementCollection, target, sources, targetParameter, sourceParameter);
                    return retVal;
                }
                else if (expressionFunctiodInfo.Name.Contains("Try"))
                {
                    // Any internal functoid whose name contains Try takes this path, since the
                    // name is matched by substring.
                    retVal = FunctoidPropertyTransformationAddTry(expressionFunctiodInfo, parameterType, ref count, parameterPrefix, ref codeStatementCollection, target, sources, targetParameter, sourceParameter);
                    return retVal;
                }
            }

            // One local per argument, kept in argument order so they can be passed to the call
            // below in the same order.
            CodeVariableReferenceExpression[] localVar = new CodeVariableReferenceExpression[expressionFunctiodInfo.ExpressionParameterInfos.Count];
            for (int i = 0; i < expressionFunctiodInfo.ExpressionParameterInfos.Count; i++)
            {
                localVar[i] = FunctoidPropertyTransformationAddSource(expressionFunctiodInfo.ExpressionParameterInfos[i], ref count, parameterPrefix, ref codeStatementCollection, target, sources, targetParameter, sourceParameter);
            }

            CodeMethodInvokeExpression cMethodInvk = new CodeMethodInvokeExpression();
            cMethodInvk.Method = new CodeMethodReferenceExpression(null, "InvokeFunctoid");
            // The context name and functoid name are emitted as string literals ahead of the
            // arguments, so InvokeFunctoid resolves the functoid by name at run time.
            cMethodInvk.Parameters.Add(new CodePrimitiveExpression(expressionFunctiodInfo.MethodComponentContextName));
            cMethodInvk.Parameters.Add(new CodePrimitiveExpression(expressionFunctiodInfo.Name));

            for (int i = 0; i < expressionFunctiodInfo.ExpressionParameterInfos.Count; i++)
            {
                cMethodInvk.Parameters.Add(localVar[i]);
            }

            retVal = GetConvertExpression(parameterType, cMethodInvk);

            return retVal;
        }

        /// <summary>
        /// Expands a Try functoid into a bool flag. The flag's value reports only whether
        /// evaluating the first argument threw: the argument's statements run inside a try block
        /// followed by flag = true, and a catch clause sets flag = false. Locals of the argument
        /// are declared inside the try block, so nothing outside it can read them.
        /// </summary>
        private CodeCastExpression FunctoidPropertyTransformationAddTry(ExpressionFunctiodInfo expressionFunctiodInfo, Type parameterType, ref int count, string parameterPrefix, ref CodeStatementCollection codeStatementCollection, TransformationProperty target, TransformationProperty[] sources, CodeVariableReferenceExpression targetParameter, CodeVariableReferenceExpression sourceParameter)
        {
            CodeCastExpression retVal;

            CodeTryCatchFinallyStatement tryCatchStatement = new CodeTryCatchFinallyStatement();
            CodeStatementCollection tryStatementCollection = new CodeStatementCollection();

            string parameterName = parameterPrefix + count.ToString();
            count++;

            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(parameterType, parameterName);
            // Declared in the outer statements before the try statement, so both the catch clause
            // and the code after the try can read the flag.
            codeStatementCollection.Add(variableDeclarationStatement);

            CodeVariableReferenceExpression localVar = new CodeVariableReferenceExpression(parameterName);

            // The argument's statements go into the try block's own collection, not the outer one,
            // which is what places them under the try.
            CodeVariableReferenceExpression parameter1 = FunctoidPropertyTransformationAddSource(expressionFunctiodInfo.ExpressionParameterInfos[0], ref count, parameterPrefix, ref tryStatementCollection, target, sources, targetParameter, sourceParameter);

            // Comes after the argument's statements, so it runs only when none of them threw.
            tryStatementCollection.Add(new CodeAssignStatement(localVar, new CodePrimitiveExpression(true)));

            tryCatchStatement.TryStatements.AddRange(tryStatementCollection);

            // A clause given only a variable name catches System.Exception, the CodeDom default,
            // so any failure sets the flag to false.
            CodeCatchClause catchClauseArithmetic = new CodeCatchClause("ex");
            catchClauseArithmetic.Statements.Add(new CodeAssignStatement(localVar, new CodePrimitiveExpression(false)));
            tryCatchStatement.CatchClauses.Add(catchClauseArithmetic);

            codeStatementCollection.Add(tryCatchStatement);

            // The flag local is read after the whole try statement has been added, and it is
            // converted to the node's parameter type.
            retVal = GetConvertExpression(parameterType, localVar);

            return retVal;
        }

        /// <summary>
        /// Expands an inline if into a real if statement, so only the chosen branch is evaluated.
        /// The result local is declared first. The condition argument is evaluated in the outer
        /// statements before the if, and each branch argument's statements and its assignment go
        /// only into its branch. Example: with the counter at 3, the result is param3, a constant
        /// condition is param4, and the branches take param5 and param6, each declared inside its
        /// branch.
        /// </summary>
        private CodeCastExpression FunctoidPropertyTransformationAddIIF(ExpressionFunctiodInfo expressionFunctiodInfo, Type parameterType, ref int count, string parameterPrefix, ref CodeStatementCollection codeStatementCollection, TransformationProperty target, TransformationProperty[] sources, CodeVariableReferenceExpression targetParameter, CodeVariableReferenceExpression sourceParameter)
        {
            CodeCastExpression retVal;

            CodeConditionStatement conditionStatement;
            CodeStatementCollection trueStatements = new CodeStatementCollection();
            CodeStatementCollection falseStatements = new CodeStatementCollection();

            string parameterName = parameterPrefix + count.ToString();
            count++;

            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(parameterType, parameterName);
            codeStatementCollection.Add(variableDeclarationStatement);

            CodeVariableReferenceExpression localVar = new CodeVariableReferenceExpression(parameterName);

            CodeVariableReferenceExpression param1 = FunctoidPropertyTransformationAddSource(expressionFunctiodInfo.ExpressionParameterInfos[0], ref count, parameterPrefix, ref codeStatementCollection, target, sources, targetParameter, sourceParameter);
            // Built into trueStatements, so the second argument is computed only when the
            // condition holds.
            CodeVariableReferenceExpression param2 = FunctoidPropertyTransformationAddSource(expressionFunctiodInfo.ExpressionParameterInfos[1], ref count, parameterPrefix, ref trueStatements, target, sources, targetParameter, sourceParameter);
            trueStatements.Add(new CodeAssignStatement(localVar, param2));
            CodeVariableReferenceExpression param3 = FunctoidPropertyTransformationAddSource(expressionFunctiodInfo.ExpressionParameterInfos[2], ref count, parameterPrefix, ref falseStatements, target, sources, targetParameter, sourceParameter);
            falseStatements.Add(new CodeAssignStatement(localVar, param3));

            conditionStatement = new CodeConditionStatement();
            // The condition local is used directly as the test, so its declared type must be one
            // the target language accepts as a condition.
            conditionStatement.Condition = param1;
            conditionStatement.TrueStatements.AddRange(trueStatements);
            conditionStatement.FalseStatements.AddRange(falseStatements);

            codeStatementCollection.Add(conditionStatement);

            // Read after the if statement, where either branch has assigned it.
            retVal = GetConvertExpression(parameterType, localVar);

            return retVal;
        }

        /// <summary>
        /// Wraps an expression in a cast to the requested type. For the listed CLR primitives and
        /// string, the expression first goes through the matching System.Convert method, so int
        /// yields (int)Convert.ToInt32(expr). Ais types and every other type get only the plain
        /// cast. Each check is a separate if, and the last match stands.
        /// </summary>
        private CodeCastExpression GetConvertExpression(Type type, CodeExpression expression)
        {
            CodeCastExpression retVal;
            CodeTypeReferenceExpression convertTypeReference = new CodeTypeReferenceExpression(typeof(Convert));

            retVal = new CodeCastExpression(type, expression);

            CodeMethodReferenceExpression codeMethodRefExpr;

            if (type.Equals(typeof(int)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToInt32");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(bool)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToBoolean");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(byte)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToByte");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(DateTime)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToDateTime");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(decimal)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToDecimal");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(double)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToDouble");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(short)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToInt16");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(int)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToInt32");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(long)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToInt64");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(float)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToSingle");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            if (type.Equals(typeof(string)))
            {
                codeMethodRefExpr = new CodeMethodReferenceExpression(convertTypeReference, "ToString");
                retVal = new CodeCastExpression(type, new CodeMethodInvokeExpression(codeMethodRefExpr, expression));
            }

            return retVal;
        }

        /// <summary>
        /// Same as the three-argument overload with the return type included.
        /// </summary>
        public string GenerateCodeFromMethod(MethodInfo info, TransformationLanguage language)
        {                                   
            return GenerateCodeFromMethod(info, language, true);
        }

        /// <summary>
        /// Produces a signature-like line of text for a method. The declaring type and method name
        /// are emitted as a call whose arguments are snippets of each parameter's full type name
        /// and name. The return type's full name is optionally put in front, and the result is
        /// shortened by CleanUpCode. For Add(int a, int b) returning int, it has the form
        /// System.Int32 &lt;type&gt;.Add(System.Int32 a, System.Int32 b).
        /// </summary>
        public string GenerateCodeFromMethod(MethodInfo info, TransformationLanguage language, bool includeReturnType)
        {            
            CodeMethodInvokeExpression expr = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(info.DeclaringType), info.Name);

            foreach (ParameterInfo param in info.GetParameters())
            {
                // A snippet is emitted verbatim, so the parameter type and name appear as written
                // here and are not treated as an expression.
                expr.Parameters.Add(new CodeSnippetExpression(param.ParameterType.FullName + " " + param.Name));
            }

            StringWriter sw = new StringWriter();            
            CodeDomProvider provider;

            if (language == TransformationLanguage.CSharp)
            {
                provider = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else
            {
                provider = new Microsoft.VisualBasic.VBCodeProvider();
            }

            CodeGeneratorOptions options = new CodeGeneratorOptions();
            options.BlankLinesBetweenMembers = true;

            // Only an expression is rendered, not a statement, so the text ends without a
            // semicolon.
            provider.GenerateCodeFromExpression(expr, sw, options);

            if (includeReturnType)
            {            
                return CleanUpCode(info.ReturnType.FullName + " " + sw.ToString());
            }
            else
            {
                return CleanUpCode(sw.ToString());
            }
        }

        /// <summary>
        /// Renders how a functoid is called from generated code, in the form the expression builder
        /// emits: InvokeFunctoid(contextName, name, ...). Parameter context 0 describes the return
        /// value and is left out of the argument list. Contexts from index 1 on become snippet
        /// arguments of full type name and name.
        /// </summary>
        public string GenerateCodeFromMethodContext(IIntegrationMethodContext info, TransformationLanguage language)
        {
            CodeMethodInvokeExpression expr = new CodeMethodInvokeExpression();
            expr.Method = new CodeMethodReferenceExpression(null, "InvokeFunctoid");
            expr.Parameters.Add(new CodePrimitiveExpression(info.MethodComponentContext.Name));
            expr.Parameters.Add(new CodePrimitiveExpression(info.Name));

            for (int i = 1; i < info.IntegrationParameterContexts.Count; i++)
            {
                expr.Parameters.Add(new CodeSnippetExpression(info.IntegrationParameterContexts[i].Type.FullName + " " + info.IntegrationParameterContexts[i].Name));
            }

            CodeExpression retValExpr = expr;

            // A non-void return wraps the call in a cast to the return type; a void functoid is
            // shown as the bare call.
            if (info.IntegrationParameterContexts[0].Type != typeof(void))
            {
                retValExpr = new CodeCastExpression(info.IntegrationParameterContexts[0].Type, expr);
            }

            StringWriter sw = new StringWriter();
            CodeDomProvider provider;

            if (language == TransformationLanguage.CSharp)
            {
                provider = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else
            {
                provider = new Microsoft.VisualBasic.VBCodeProvider();
            }

            CodeGeneratorOptions options = new CodeGeneratorOptions();
            options.BlankLinesBetweenMembers = true;
            provider.GenerateCodeFromExpression(retValExpr, sw, options);
            return CleanUpCode(sw.ToString());
        }

        /// <summary>
        /// Builds the abstract base class that a hand-written code block derives from, named Base_
        /// plus the component id with dashes replaced by underscores. Its TransformProperty
        /// override unpacks the untyped sources array into a typed call of the abstract
        /// TransformPropertyInternal. That method's return and parameter types are the Ais types
        /// for the value types of the target and sources. CreateCustomPropertyTransformation builds
        /// its parameter list with the same loop, so the override lines up in count, order and
        /// type.
        /// </summary>
        public CodeCompileUnit CreateCustomPropertyTransformationBase(TransformationProperty target, TransformationProperty[] sources, string componentId)
        {
            CodeCompileUnit unit = new CodeCompileUnit();

            int versionNumber = GetRandomNumber();

            string className = GetBaseClassName(componentId);

            CodeNamespace customNamespace = new CodeNamespace("LANSANIA.CustomTransformations");
            unit.Namespaces.Add(customNamespace);
 
            customNamespace.Imports.Add(new CodeNamespaceImport("System"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Transformation"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data.Types"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Integration"));

            CodeTypeDeclaration customClass = new CodeTypeDeclaration();
            customClass.Name = className;
            customClass.IsClass = true;
            // Abstract because TransformPropertyInternal has no body here; only the user's derived
            // class can be instantiated.
            customClass.TypeAttributes = TypeAttributes.Public | TypeAttributes.Abstract;
            customClass.BaseTypes.Add(typeof(PropertyTransformation));

            customNamespace.Types.Add(customClass);

            CodeMemberMethod mainMethodWithArgsAndRetVal = new CodeMemberMethod();
            mainMethodWithArgsAndRetVal.Name = "TransformProperty";
            mainMethodWithArgsAndRetVal.ReturnType = new CodeTypeReference(typeof(object));
            mainMethodWithArgsAndRetVal.Attributes = MemberAttributes.Override | MemberAttributes.Family;


            CodeParameterDeclarationExpression arrayParameterDeclarationExpression2 = new CodeParameterDeclarationExpression(typeof(object[]), "sources");
            mainMethodWithArgsAndRetVal.Parameters.Add(arrayParameterDeclarationExpression2);

            CodeTypeMemberCollection methodList2 = new CodeTypeMemberCollection();
            methodList2.Add(mainMethodWithArgsAndRetVal);

            customClass.Members.AddRange(methodList2);

            CodeMemberMethod internalMethodWithArgsAndRetVal = new CodeMemberMethod();
            internalMethodWithArgsAndRetVal.Name = "TransformPropertyInternal";
            // The target's type is cast to AisPropertyType, so a target with any other type throws
            // InvalidCastException here. Its value type selects the Ais return type.
            internalMethodWithArgsAndRetVal.ReturnType = new CodeTypeReference(AisTypeHelper.GetAisType(((AisPropertyType)target.Type).ValueType));
            internalMethodWithArgsAndRetVal.Attributes = MemberAttributes.Abstract | MemberAttributes.Public;
            customClass.Members.Add(internalMethodWithArgsAndRetVal);

            int count;
            TransformationProperty source2;

            // Walks the sources from last to first, so parameters appear in reverse index order.
            // Names are lowercased source names. A name already used by later sources, compared
            // case-insensitively, gets the number of those later sources as a suffix. Example:
            // sources Name, name, Age give parameters age, name, name1.
            for (int i = sources.Length - 1; i >= 0; i--)
            {               
                count = 0;
                source2 = sources[i];
 
                for (int j = sources.Length - 1; j > i; j--)
                {
                    if (sources[j].Name.ToLower() == source2.Name.ToLower())
                    {                        
                        count++;
                    }
                }

                if (count == 0)
                {
                    internalMethodWithArgsAndRetVal.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(AisTypeHelper.GetAisType(((AisPropertyType)source2.Type).ValueType)), source2.Name.ToLower()));
                }
                else
                {
                    internalMethodWithArgsAndRetVal.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(AisTypeHelper.GetAisType(((AisPropertyType)source2.Type).ValueType)), source2.Name.ToLower() + count.ToString()));
                }
            }

            CodeStatementCollection retStatement = new CodeStatementCollection();
            retStatement.Add(new CodeCommentStatement(""));
            retStatement.Add(new CodeCommentStatement("Autogenerated code, do not change."));
            retStatement.Add(new CodeCommentStatement(""));

            CodeMethodInvokeExpression invokeTransformationMethod3 = new CodeMethodInvokeExpression();
            // The return statement is added to the collection before the call is filled in; it
            // holds the same object, so the method name and arguments set below still appear in
            // the output.
            retStatement.Add(new CodeMethodReturnStatement(invokeTransformationMethod3));
            
            invokeTransformationMethod3.Method.MethodName = "TransformPropertyInternal";

            for (int i = sources.Length - 1; i >= 0; i--)
            {
                source2 = sources[i];
                
                // Arguments follow the same reverse order as the parameters: for three sources the
                // call passes sources[2], sources[1], sources[0], each cast to the Ais type of
                // that source's value type.
                invokeTransformationMethod3.Parameters.Add(new CodeCastExpression(new CodeTypeReference(AisTypeHelper.GetAisType(((AisPropertyType)source2.Type).ValueType)), new CodeArrayIndexerExpression(new CodeVariableReferenceExpression("sources"), new CodePrimitiveExpression(i))));
            }          

			mainMethodWithArgsAndRetVal.Statements.AddRange(retStatement);

            return unit;
        }

        /// <summary>
        /// Builds the editable starting point for a code block: a class deriving from the base
        /// class by name only. It therefore compiles only together with the base unit for the same
        /// component id, as CompileCodeBlock and CompileTransformation arrange. Its override of
        /// TransformPropertyInternal has the base's parameter list and returns the Null member of
        /// the return type, so the template compiles before any logic is written.
        /// </summary>
        public CodeCompileUnit CreateCustomPropertyTransformation(TransformationProperty target, TransformationProperty[] sources, string componentId)
        {
            CodeCompileUnit unit = new CodeCompileUnit();

            int versionNumber = GetRandomNumber();
            string className = target.Name + "Transformation_" + versionNumber.ToString();

            string baseClassName = GetBaseClassName(componentId);

            CodeNamespace customNamespace = new CodeNamespace("LANSANIA.CustomTransformations");
            unit.Namespaces.Add(customNamespace);
 
            customNamespace.Imports.Add(new CodeNamespaceImport("System"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Transformation"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data.Types"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Integration"));

            CodeTypeDeclaration customClass = new CodeTypeDeclaration();
            customClass.Name = className;
            customClass.IsClass = true;
            customClass.TypeAttributes = TypeAttributes.Public;
            customClass.BaseTypes.Add(baseClassName);
            customClass.CustomAttributes.Add(new CodeAttributeDeclaration("CodeBlock", new CodeAttributeArgument(new CodePrimitiveExpression(componentId))));

            customNamespace.Types.Add(customClass);

            /*===================== 'Process' transformation method =====================*/       
            CodeMemberMethod internalMethodWithArgsAndRetVal = new CodeMemberMethod();
            internalMethodWithArgsAndRetVal.Name = "TransformPropertyInternal";
            internalMethodWithArgsAndRetVal.ReturnType = new CodeTypeReference(AisTypeHelper.GetAisType(((AisPropertyType)target.Type).ValueType));
            internalMethodWithArgsAndRetVal.Attributes = MemberAttributes.Override | MemberAttributes.Public;

            customClass.Members.Add(internalMethodWithArgsAndRetVal);

            int count;
            TransformationProperty source2;

            for (int i = sources.Length - 1; i >= 0; i--)
            {
                count = 0;
                source2 = sources[i];

                for (int j = sources.Length - 1; j > i; j--)
                {
                    if (sources[j].Name.ToLower() == source2.Name.ToLower())
                    {
                        count++;
                    }
                }

                if (count == 0)
                {
                    internalMethodWithArgsAndRetVal.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(AisTypeHelper.GetAisType(((AisPropertyType)source2.Type).ValueType)), source2.Name.ToLower()));
                }
                else
                {
                    internalMethodWithArgsAndRetVal.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(AisTypeHelper.GetAisType(((AisPropertyType)source2.Type).ValueType)), source2.Name.ToLower() + count.ToString()));
                }
            }

            CodeStatementCollection internalMethodStatementCollection = new CodeStatementCollection();

            internalMethodStatementCollection.Add(new CodeCommentStatement(""));
            internalMethodStatementCollection.Add(new CodeCommentStatement("Insert transformation logic here. Return the target value."));
            internalMethodStatementCollection.Add(new CodeCommentStatement(""));

            // Null is read as a static member of the Ais return type.
            internalMethodStatementCollection.Add(new CodeMethodReturnStatement(new CodePropertyReferenceExpression(new CodeTypeReferenceExpression(internalMethodWithArgsAndRetVal.ReturnType), "Null")));

            internalMethodWithArgsAndRetVal.Statements.AddRange(internalMethodStatementCollection);
            /*===========================================================================*/  

            return unit;
        }

        /// <summary>
        /// Template for matching elements of a source collection to elements of a target
        /// collection: a CollectionTransformation subclass with a CodeBlock attribute and a
        /// protected Match taking a transformed source and a target member. The generated Match
        /// returns false, so until it is edited no pair is reported as matching.
        /// </summary>
        public CodeCompileUnit CreateCustomCollectionTransformation(string componentId, TransformationProperty target)
        {
            CodeCompileUnit unit = new CodeCompileUnit();
            
            //Name
            int versionNumber = GetRandomNumber();
            string className = target.Name + "Transformation_" + versionNumber.ToString();

            //Namespace
            CodeNamespace customNamespace = new CodeNamespace("LANSANIA.CustomTransformations");
            unit.Namespaces.Add(customNamespace);

            //Namespace declarations
            customNamespace.Imports.Add(new CodeNamespaceImport("System"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Transformation"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data.Types"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Integration"));

            //Custom Class
            CodeTypeDeclaration customClass = new CodeTypeDeclaration();
            customClass.Name = className;
            customClass.IsClass = true;
            customClass.TypeAttributes = TypeAttributes.Public;
            customClass.BaseTypes.Add(typeof(CollectionTransformation));
            customClass.CustomAttributes.Add(new CodeAttributeDeclaration("CodeBlock", new CodeAttributeArgument(new CodePrimitiveExpression(componentId))));

            customNamespace.Types.Add(customClass);
            
            //Method
            CodeMemberMethod match = new CodeMemberMethod();
            match.Name = "Match";
            match.ReturnType = new CodeTypeReference(typeof(bool));
            match.Attributes = MemberAttributes.Override | MemberAttributes.Family;

            CodeParameterDeclarationExpression doc1 = new CodeParameterDeclarationExpression(typeof(AisDocument), "transformedSource");
            CodeParameterDeclarationExpression doc2 = new CodeParameterDeclarationExpression(typeof(AisDocument), "targetCollectionMember");
            match.Parameters.Add(doc1);
            match.Parameters.Add(doc2);

            match.Statements.Add(new CodeCommentStatement(" "));
            match.Statements.Add(new CodeCommentStatement("This method allows a positive match between a transformed source element and an element of the target collection."));
            match.Statements.Add(new CodeCommentStatement(" "));
            match.Statements.Add(new CodeCommentStatement("The method is called to perform the mapping between the elements of a source and a target collection."));
            match.Statements.Add(new CodeCommentStatement("The underlying code transforms each member of the source collection; for each such element it calls this method"));
            match.Statements.Add(new CodeCommentStatement("to determine the matching element in the target collection to which the potential modifications must be applied."));
            match.Statements.Add(new CodeCommentStatement("If no match is found, the source element will be added into the target collection. All elements in the target collection"));
            match.Statements.Add(new CodeCommentStatement("that were never matched are marked as deleted."));
            match.Statements.Add(new CodeCommentStatement(" "));
            match.Statements.Add(new CodeCommentStatement("The method returns true if based on the contents of the parameter, the documents are considered matching and false otherwise."));
            match.Statements.Add(new CodeCommentStatement(" "));
            match.Statements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(false)));

            customClass.Members.Add(match);

            return unit;
        }

        /// <summary>
        /// Template for narrowing a source collection to one document: a FilterCriteria subclass
        /// whose DocumentFilter attribute carries the component id and the property name. Until
        /// edited, Match accepts every document and UseDefaultElement returns false.
        /// </summary>
        public CodeCompileUnit CreateCustomFilterCriteria(string componentId, string property)
        {
            CodeCompileUnit unit = new CodeCompileUnit();
            
            //Namespace
            CodeNamespace customNamespace = new CodeNamespace("LANSANIA.CustomTransformations");
            unit.Namespaces.Add(customNamespace);

            //Namespace declarations
            customNamespace.Imports.Add(new CodeNamespaceImport("System"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Transformation"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data.Types"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Integration"));

            //Custom Class
            CodeTypeDeclaration customClass = new CodeTypeDeclaration();

            //Name
            int versionNumber = GetRandomNumber();
            // Unlike the other templates, the name has no property part, only FilterCriteria_ and
            // a four-digit draw such as FilterCriteria_4821.
            customClass.Name = "FilterCriteria_" + versionNumber.ToString();
            customClass.IsClass = true;
            customClass.TypeAttributes = TypeAttributes.Public;    
            customClass.BaseTypes.Add(typeof(FilterCriteria));
            customClass.CustomAttributes.Add(new CodeAttributeDeclaration("DocumentFilter", new CodeAttributeArgument(new CodePrimitiveExpression(componentId)), new CodeAttributeArgument(new CodePrimitiveExpression(property))));

            customNamespace.Types.Add(customClass);


            /*===================== 'Match' transformation method =====================*/
            CodeMemberMethod noDefaultMethodWithArgs = new CodeMemberMethod();
            noDefaultMethodWithArgs.Name = "Match";
            noDefaultMethodWithArgs.ReturnType = new CodeTypeReference(typeof(bool));
            noDefaultMethodWithArgs.Attributes = MemberAttributes.Override | MemberAttributes.Public;
           
            CodeParameterDeclarationExpression doc1 = new CodeParameterDeclarationExpression(typeof(AisDocument), "sourceCollectionMember");
            noDefaultMethodWithArgs.Parameters.Add(doc1);

            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement(" "));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement("This method allows to filter a source collection down to one document."));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement(" "));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement("The underlying code calls this method foreach document of the source collection."));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement("If a document matches your condition return true to use this document for the"));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement("current property transformation. If always false is returned the property transformation"));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement("will not be performed."));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement(" "));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement("This method must return true if the document matches your condition, otherwise false."));
            noDefaultMethodWithArgs.Statements.Add(new CodeCommentStatement(" "));

            noDefaultMethodWithArgs.Statements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(true)));
            customClass.Members.Add(noDefaultMethodWithArgs);
            /*===========================================================================*/

            /*===================== UseDefaultElement() =====================*/
            CodeMemberMethod defaultMethodWithArgs = new CodeMemberMethod();
            defaultMethodWithArgs.Name = "UseDefaultElement";
            defaultMethodWithArgs.ReturnType = new CodeTypeReference(typeof(bool));
            defaultMethodWithArgs.Attributes = MemberAttributes.Override | MemberAttributes.Public;

            CodeParameterDeclarationExpression itemDefinitionParameter = new CodeParameterDeclarationExpression(typeof(AisDocument), "defaultMember");
            defaultMethodWithArgs.Parameters.Add(itemDefinitionParameter);

            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement(" "));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement("This method allows to define a default document in case no other document matches"));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement(" "));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement("If the match method doesn't select a document this method is called."));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement("The document provided as parameter defaultMember contains an empty instance of the current document type."));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement("Return true if you want to use the default member or false if you want to skip the current transformation link"));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement("in case the Match method filteres with no result."));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement(" "));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement("This method must return true if you want to use the default member, otherwise false."));
            defaultMethodWithArgs.Statements.Add(new CodeCommentStatement(" "));

            defaultMethodWithArgs.Statements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(false)));
            customClass.Members.Add(defaultMethodWithArgs);
            /*===============================================================*/

            return unit;
        }

        /// <summary>
        /// Renders with clean-up switched on.
        /// </summary>
        public string GenerateCodeFromUnit(CodeCompileUnit unit, TransformationLanguage language)
        {
            return GenerateCodeFromUnit(unit, language, true);
        }


        /// <summary>
        /// Renders a compile unit with the C# provider for CSharp, and with the Visual Basic
        /// provider for any other language value. BracingStyle C puts braces on their own lines.
        /// With cleanUpCode, namespace prefixes are stripped, so the text relies on the unit's own
        /// imports.
        /// </summary>
        public string GenerateCodeFromUnit(CodeCompileUnit unit, TransformationLanguage language, bool cleanUpCode)
        {
            StringWriter sw = new StringWriter();

            CodeDomProvider provider;

            if (language == TransformationLanguage.CSharp)
            {
                provider = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else
            {
                provider = new Microsoft.VisualBasic.VBCodeProvider();
            }

            CodeGeneratorOptions options = new CodeGeneratorOptions();
            options.BlankLinesBetweenMembers = true;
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
        /// Builds the one class per model that stands for the whole transformation:
        /// CustomTransformation, derived from Transformation, with a constructor that passes the
        /// parent collaboration on. SerializedModel reads the manifest resource named by filename
        /// from the executing assembly, which is the assembly being built. filename must therefore
        /// equal the resource name used at compile time. Two generated methods list the source and
        /// target paths the model touches.
        /// </summary>
        public CodeCompileUnit CreateCustomTransformation(TransformationModel model, string filename)
        {
            string className = "CustomTransformation";

            CodeCompileUnit unit = new CodeCompileUnit();
            unit.AssemblyCustomAttributes.Add(new CodeAttributeDeclaration("System.Reflection.AssemblyVersionAttribute", new CodeAttributeArgument(new CodePrimitiveExpression("2.0.*"))));
            // This unit imports no LANSANIA.Adapter.Integration, so these attribute names resolve
            // only when fully qualified. CompileTransformation renders the unit without clean-up,
            // which would otherwise strip that prefix.
            unit.AssemblyCustomAttributes.Add(new CodeAttributeDeclaration("LANSANIA.Adapter.Integration.AisAssemblyAttribute"));

            CodeNamespace customNamespace = new CodeNamespace("LANSANIA.CustomTransformations");
            unit.Namespaces.Add(customNamespace);

            customNamespace.Imports.Add(new CodeNamespaceImport("System"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Transformation"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data"));
            customNamespace.Imports.Add(new CodeNamespaceImport("LANSANIA.Adapter.Data.Types"));

            CodeTypeDeclaration customClass = new CodeTypeDeclaration();
            customClass.Name = className;
            customClass.IsClass = true;
            customClass.TypeAttributes = TypeAttributes.Public;
            customClass.BaseTypes.Add(typeof(Transformation));
            customClass.CustomAttributes.Add(new CodeAttributeDeclaration("LANSANIA.Adapter.Integration.ComponentAttribute", new CodeAttributeArgument(new CodePrimitiveExpression(className))));

            customNamespace.Types.Add(customClass);


            CodeConstructor constructor = new CodeConstructor();
            constructor.Attributes = MemberAttributes.Public;
            constructor.Parameters.Add(new CodeParameterDeclarationExpression(typeof(CollaborationBase), "parent"));
            constructor.BaseConstructorArgs.Add(new CodeVariableReferenceExpression("parent"));

            customClass.Members.Add(constructor);

            CodeMemberProperty serializedModel = new CodeMemberProperty();
            serializedModel.Type = new CodeTypeReference(typeof(Stream));
            serializedModel.Attributes = MemberAttributes.Override | MemberAttributes.Family;
            serializedModel.Name = "SerializedModel";
            serializedModel.HasSet = false;
            serializedModel.HasGet = true;
            // Calls the ExecutingAssembly property defined just below, so the resource is looked
            // up in the compiled transformation assembly itself.
            serializedModel.GetStatements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("ExecutingAssembly"), "GetManifestResourceStream", new CodePrimitiveExpression(filename))));
            customClass.Members.Add(serializedModel);

            CodeMemberProperty executingAssembly = new CodeMemberProperty();
            executingAssembly.Type = new CodeTypeReference(typeof(Assembly));
            executingAssembly.Attributes = MemberAttributes.Override | MemberAttributes.Family;
            executingAssembly.Name = "ExecutingAssembly";
            executingAssembly.HasSet = false;
            executingAssembly.HasGet = true;
            executingAssembly.GetStatements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Assembly)), "GetExecutingAssembly")));
            customClass.Members.Add(executingAssembly);

            // These two overrides carry literal path arrays gathered from the model at generation
            // time.
            customClass.Members.Add(GetAffectedSourcePropertiesCall(model));
            customClass.Members.Add(GetAffectedTargetPropertiesCall(model));

            return unit;
        }
        #endregion

        /// <summary>
        /// Compiles one hand-written code block together with the generated base class for the same
        /// component, so the user's class can derive from Base_&lt;id&gt;. Compiler errors come
        /// back in the results instead of as exceptions.
        /// </summary>
        public CompilerResults CompileCodeBlock(string code, TransformationLanguage language, string[] customReferences, Assembly[] customAssemblies, TransformationProperty target, TransformationProperty[] sources, string componentID)
        {
            string[] allCode = new string[2];

            allCode[0] = code;

            CodeCompileUnit unit = CreateCustomPropertyTransformationBase(target, sources, componentID);
            // Rendered with clean-up, so the base class uses short type names that the imports of
            // its own unit resolve.
            allCode[1] = GenerateCodeFromUnit(unit, language);

            return CompileCodeBlock(allCode, language, customReferences, customAssemblies);
        }

        /// <summary>
        /// Compiles source texts into a DLL at a fresh temp file path, with debug information. The
        /// references are: selected framework and adapter assemblies loaded in the current
        /// AppDomain, this assembly, and every custom assembly whose simple name is listed in
        /// customReferences.
        /// </summary>
        public CompilerResults CompileCodeBlock(string[] code, TransformationLanguage language, string[] customReferences, Assembly[] customAssemblies)
        {
            CodeDomProvider provider;

            if (language == TransformationLanguage.CSharp)
            {
                provider = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else
            {
                provider = new Microsoft.VisualBasic.VBCodeProvider();
            }

            CompilerParameters cp = new CompilerParameters();
                        
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = false;
            cp.OutputAssembly = Path.GetTempFileName();
            cp.TreatWarningsAsErrors = false;
            cp.IncludeDebugInformation = true;

            //application assemblies
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Dynamic assemblies are skipped because they have no file on disk to pass to the
                // compiler.
                if (!(asm is System.Reflection.Emit.AssemblyBuilder))
                {
                    string s = asm.FullName.ToLower();
                    // Lowercased full names are matched with a trailing comma, which anchors the
                    // end of the simple name. "System.Xml, Version=..." therefore matches only the
                    // system.xml test, and System.Core matches none of them.
                    if (s.IndexOf("mscorlib,") > -1 ||
                        s.IndexOf("system,") > -1 ||
                        s.IndexOf("lansania.adapter,") > -1 ||
                        s.IndexOf("system.xml,") > -1 ||
                        s.IndexOf("system.data,") > -1)
                    {
                        cp.ReferencedAssemblies.Add(asm.Location);
                    }
                }
            }

            //lansania.transformation.dll
            cp.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            
            //custom assemblies
            if (customReferences != null && customAssemblies != null)
            {
                // Each reference name is compared with the simple name of every custom assembly. A
                // name with no loaded match adds nothing, and several assemblies sharing a name
                // are all added. Both arrays must be given for any custom reference to apply.
                foreach (string reference in customReferences)
                {
                    foreach (Assembly asm in customAssemblies)
                    {
                        if (asm.GetName().Name == reference)
                        {
                            cp.ReferencedAssemblies.Add(asm.Location);
                        }
                    }
                }
            }
            
            // All strings are compiled in one run, so classes in one text can derive from classes
            // in another.
            return provider.CompileAssemblyFromSource(cp, code);
        }

        /// <summary>
        /// Gathers references the same way as the previous overload, but writes to the caller's
        /// file name and passes extra compiler options through; CompileTransformation uses these
        /// options to embed the model XML.
        /// </summary>
        public CompilerResults CompileCodeBlock(string[] code, TransformationLanguage language, string filename, string options, string[] customReferences, Assembly[] customAssemblies)
        {
            CodeDomProvider provider;

            if (language == TransformationLanguage.CSharp)
            {
                provider = new Microsoft.CSharp.CSharpCodeProvider();
            }
            else
            {
                provider = new Microsoft.VisualBasic.VBCodeProvider();
            }

            CompilerParameters cp = new CompilerParameters();

            cp.GenerateExecutable = false;
            cp.GenerateInMemory = false;
            cp.OutputAssembly = filename;
            cp.CompilerOptions = options;
            cp.IncludeDebugInformation = true;

            //application assemblies
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!(asm is System.Reflection.Emit.AssemblyBuilder))
                {
                    string s = asm.FullName.ToLower();
                    if (s.IndexOf("mscorlib,") > -1 ||
                        s.IndexOf("system,") > -1 ||
                        s.IndexOf("lansania.adapter,") > -1 ||
                        s.IndexOf("system.xml,") > -1 ||
                        s.IndexOf("system.data,") > -1)
                    {
                        cp.ReferencedAssemblies.Add(asm.Location);
                    }
                }
            }
            
            cp.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);

            //custom assemblies
            if (customReferences != null && customAssemblies != null)
            {
                foreach (string reference in customReferences)
                {
                    foreach (Assembly asm in customAssemblies)
                    {
                        if (asm.GetName().Name == reference)
                        {
                            cp.ReferencedAssemblies.Add(asm.Location);
                        }
                    }
                }
            }

            return provider.CompileAssemblyFromSource(cp, code);
        }

        /// <summary>
        /// Compiles a whole model into one assembly. Slot 0 holds the CustomTransformation class.
        /// Then come, per component, the generated base class if it has a code block, its property
        /// expression and its filter expression. After those come the raw user code blocks and
        /// filter criteria. The model XML is saved under a fresh GUID name in the user's
        /// application data folder, embedded with /resource, and deleted after compiling.
        /// </summary>
        public CompilerResults CompileTransformation(TransformationModel model, TransformationLanguage language, string filename, XmlDocument transformationXml, Assembly[] customAssemblies)
        {
            // The array is sized as an upper bound. The component count is included even though a
            // component adds text only when it has a code block or an expression, so trailing
            // slots can stay null.
            int count = model.TransformationCodeBlocks.Values.Count + model.TransformationComponents.Values.Count + model.TransformationFilterCriterias.Values.Count
                       + model.TransformationExpressions.Values.Count + model.TransformationFilterExpressions.Values.Count;

            // Slot 0 is rendered without clean-up, unlike every other generated unit, because its
            // attributes depend on fully qualified names.
            string[] allCode = new string[count + 1];

            string resourceFile;
            // The same name becomes the file saved below and, through /resource, the manifest
            // resource name that the generated SerializedModel asks for.
            string resourceName = Guid.NewGuid().ToString() + ".xml";

            // code for base transformation        
            allCode[0] = GenerateCodeFromUnit(CreateCustomTransformation(model, resourceName), language, false);
            
            //code for custom transformations
            int i = 1;

            foreach (TransformationComponent tc in model.TransformationComponents.Values)
            {
                if (model.TransformationCodeBlocks.ContainsKey(tc.Id))
                {
                    // The base class is emitted here so that the user's derived code block, added
                    // later to the same array, compiles against it in the same run.
                    allCode[i] = GenerateCodeFromUnit(CreateCustomPropertyTransformationBase(tc.Target, tc.Sources, tc.Id), language);
                    i++;
                }

                if (model.TransformationExpressions.ContainsKey(tc.Id))
                {
                    // The stored entry is cast to ExpressionInfo. Filter expressions below go
                    // through the same builder, whose ExpressionType check picks the filter class.
                    allCode[i] = GenerateCodeFromUnit(CreateFunctoidPropertyTransformation((ExpressionInfo)model.TransformationExpressions[tc.Id], language, tc.Target, tc.Sources, tc.Id), language);
                    i++;
                }
                if (model.TransformationFilterExpressions.ContainsKey(tc.Id))
                {
                    allCode[i] = GenerateCodeFromUnit(CreateFunctoidPropertyTransformation((ExpressionInfo)model.TransformationFilterExpressions[tc.Id], language, tc.Target, tc.Sources, tc.Id), language);
                    i++;
                }               
            }

            // add custom transformation code
            foreach (TransformationCodeBlock ctb in model.TransformationCodeBlocks.Values)
            {
                // User code is added unchanged; its class must derive from a Base_ class emitted
                // above for compilation to succeed.
                allCode[i] = ctb.CodeBlock;
                i++;
            }

            // add custom filter code
            foreach (TransformationCodeBlock ctb in model.TransformationFilterCriterias.Values)
            {
                // Filter criteria have no generated base class here; their code is compiled
                // exactly as stored.
                allCode[i] = ctb.CodeBlock;
                i++;
            }
            
            string output = Path.GetTempFileName();

            // The XML is written to the user's application data folder; the file name alone, not
            // the folder, becomes the embedded resource name.
            resourceFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            resourceFile = Path.Combine(resourceFile, resourceName);

            // Checked only after all code has been generated; a null XML throws ArgumentException
            // before anything is written or compiled.
            if (transformationXml == null)
            {
                throw new ArgumentException(Resources.ErrorMessages.GetMessage("Message_TransformationXmlNull"), "transformationXml");
            }

            transformationXml.Save(resourceFile);

            CompilerResults results;

            // An empty file name sends the assembly to the temp file created above.
            if (filename != string.Empty)
            {
                results = CompileCodeBlock(allCode, language, filename, "/resource:\"" + resourceFile + "\"", model.CustomReferences, customAssemblies);
            }
            else
            {
                results = CompileCodeBlock(allCode, language, output, "/resource:\"" + resourceFile + "\"", model.CustomReferences, customAssemblies);
            }            

            // Removed once compilation returns, since the compiler has already embedded its
            // content into the assembly.
            File.Delete(resourceFile);
            
            return results;
        }
        
        /// <summary>
        /// Tells whether a reference path names one of the assemblies that the compile methods
        /// always add. Matching is a case-insensitive substring test, and the index must be above
        /// zero. The name therefore has to follow at least one character, as in a full path; a bare
        /// "System.dll" gives index 0 and so false.
        /// </summary>
        public bool IsNeededReference(string reference)
		{
            if (reference.ToLower().IndexOf("system.dll") > 0)
            {
                return true;
            }
            else if (reference.ToLower().IndexOf("system.data.dll") > 0)
            {
                return true;
            }
            else if (reference.ToLower().IndexOf("system.xml.dll") > 0)
            {
                return true;
            }
            else if (reference.ToLower().IndexOf("lansania.transformation.dll") > 0)
            {
                return true;
            }
            else if (reference.ToLower().IndexOf("lansania.adapter.dll") > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

        /// <summary>
        /// Writes the code to a file, replacing any earlier content. Any exception is swallowed, so
        /// the caller gets no sign of a failure.
        /// </summary>
        private void SaveCode(string filename, string code)
        {
            try
            {
                StreamWriter sw = new StreamWriter(filename);
                sw.Write(code);
                sw.Flush();
                sw.Close();
            }
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Writes all non-null sources into one file, each followed by a separator line between
        /// blank lines, so the null slots CompileTransformation can leave are skipped. Exceptions
        /// are swallowed.
        /// </summary>
        private void SaveCode(string filename, string[] sources)
        {
            try
            {
                StreamWriter sw = new StreamWriter(filename);

                for (int i = 0; i < sources.Length; i++)
                {
                    if (sources[i] != null)
                    {
                        sw.Write(sources[i]);
                        sw.Flush();
                        sw.WriteLine();
                        sw.WriteLine("////************************");
                        sw.WriteLine();
                    }
                }

                sw.Close();
            }
            catch (Exception)
            {
            }
        }
        
	    /// <summary>
	    /// CreateCustomPropertyTransformationBase and CreateCustomPropertyTransformation must get
	    /// the same name from here. Dashes become underscores, so id a-b-c gives Base_a_b_c; all
	    /// other characters are kept.
	    /// </summary>
	    private string GetBaseClassName(string componentId)
		{
			string className = "Base_" + componentId.Replace("-", "_");
			return className;
		}
		 
		/// <summary>
		/// Returns a new instance on every access, so nothing is cached or shared between callers.
		/// </summary>
		public static CodeFactory Current
		{
			get
			{
				return new CodeFactory();
			}
		}

        /// <summary>
        /// Shortens generated text by removing namespace prefixes that the units already import, so
        /// LANSANIA.Transformation.PropertyTransformation becomes PropertyTransformation. Only
        /// prefixes with a trailing dot are removed, which lets using lines such as
        /// LANSANIA.Transformation survive.
        /// </summary>
        private string CleanUpCode(string code)
        {
            code = code.Replace("LANSANIA.Adapter.Data.Types.", "");
            code = code.Replace("LANSANIA.Transformation.", "");
            // The two namespace names are swapped for placeholder tokens first, so the strip of
            // "LANSANIA.Adapter.Data." that follows cannot cut them down. The "Types." prefix with its
            // trailing dot was already removed above, so "LANSANIA.Adapter.Data.Types.AisInt" becomes
            // "AisInt". A bare "using LANSANIA.Adapter.Data.Types" survives as a placeholder and is
            // restored afterwards. Changing this order breaks the import lines.
            code = code.Replace("LANSANIA.Adapter.Data.Types", "ttt###xxxyyy999");
            code = code.Replace("LANSANIA.Adapter.Data.Definition", "ttt###xxxyyy123");
            code = code.Replace("LANSANIA.Adapter.Data.", "");
            code = code.Replace("ttt###xxxyyy999", "LANSANIA.Adapter.Data.Types");
            code = code.Replace("ttt###xxxyyy123", "LANSANIA.Adapter.Data.Definition");
            // Import lines for this namespace end without a dot and stay; only qualified names
            // such as LANSANIA.Adapter.Integration.ComponentAttribute lose the prefix.
            code = code.Replace("LANSANIA.Adapter.Integration.", "");
            return code;
        }

		/// <summary>
		/// Seeded from a new Guid's hash rather than the clock, so calls in quick succession do not
		/// share a seed. Next(1000, 9999) excludes its upper bound, giving suffixes from 1000 to
		/// 9998.
		/// </summary>
		private static int GetRandomNumber()
		{                         
            System.Random number = new System.Random(Guid.NewGuid().GetHashCode());
            return number.Next(1000, 9999);
		}

        /// <summary>
        /// Collects the distinct paths of all non-constant sources across components, in first-seen
        /// order, skipping components without sources. It then emits an override that builds a
        /// string array of exactly that many literals. Example: components with sources A, B and B,
        /// C give new string[3] filled with A, B, C.
        /// </summary>
        private CodeMemberMethod GetAffectedSourcePropertiesCall(TransformationModel model)
        {           
            ArrayList strings = new ArrayList();
            foreach (TransformationComponent tc in model.TransformationComponents.Values)
            {
                if (tc.Sources != null)
                {
                    foreach (TransformationProperty tp in tc.Sources)
                    {
                        if (!tp.IsConstant && !strings.Contains(tp.Path))
                        {
                            strings.Add(tp.Path);
                        }
                    }
                }
            }

            CodeMemberMethod methodGetAffectedProperties = new CodeMemberMethod();
            methodGetAffectedProperties.Name = "GetAffectedSourceProperties";
            methodGetAffectedProperties.ReturnType = new CodeTypeReference(typeof(string[]));
            methodGetAffectedProperties.Attributes = MemberAttributes.Override | MemberAttributes.Family;

            CodeVariableDeclarationStatement arrayDeclarationStatement = new CodeVariableDeclarationStatement(typeof(string[]), "strings");
            // The length is fixed from the collected count, so the generated method returns the
            // paths as they stood when the model was compiled.
            arrayDeclarationStatement.InitExpression = new CodeArrayCreateExpression(typeof(string[]), new CodePrimitiveExpression(strings.Count));
            methodGetAffectedProperties.Statements.Add(arrayDeclarationStatement);

            for (int i = 0; i < strings.Count; i++)
            {
                methodGetAffectedProperties.Statements.Add(new CodeAssignStatement(new CodeArrayIndexerExpression(new CodeVariableReferenceExpression("strings"), new CodePrimitiveExpression(i)), new CodePrimitiveExpression((string)strings[i])));
            }

            methodGetAffectedProperties.Statements.Add(new CodeMethodReturnStatement(new CodeVariableReferenceExpression("strings")));

            return methodGetAffectedProperties;
        }

        /// <summary>
        /// Has the same shape for target paths: each component's target path once, in first-seen
        /// order. Every component must have a target, since its path is read without a null check.
        /// </summary>
        private CodeMemberMethod GetAffectedTargetPropertiesCall(TransformationModel model)
        {
            ArrayList strings = new ArrayList();
            foreach (TransformationComponent tc in model.TransformationComponents.Values)
            {
                if (!strings.Contains(tc.Target.Path))
                {
                    strings.Add(tc.Target.Path);
                }
            }

            CodeMemberMethod methodGetAffectedProperties = new CodeMemberMethod();
            methodGetAffectedProperties.Name = "GetAffectedTargetProperties";
            methodGetAffectedProperties.ReturnType = new CodeTypeReference(typeof(string[]));
            methodGetAffectedProperties.Attributes = MemberAttributes.Override | MemberAttributes.Family;
            
            CodeVariableDeclarationStatement arrayDeclarationStatement = new CodeVariableDeclarationStatement(typeof(string[]), "strings");
            arrayDeclarationStatement.InitExpression = new CodeArrayCreateExpression(typeof(string[]), new CodePrimitiveExpression(strings.Count));
            methodGetAffectedProperties.Statements.Add(arrayDeclarationStatement);

            for (int i = 0; i < strings.Count; i++)
            {
                methodGetAffectedProperties.Statements.Add(new CodeAssignStatement(new CodeArrayIndexerExpression(new CodeVariableReferenceExpression("strings"), new CodePrimitiveExpression(i)), new CodePrimitiveExpression((string)strings[i])));
            }

            methodGetAffectedProperties.Statements.Add(new CodeMethodReturnStatement(new CodeVariableReferenceExpression("strings")));

            return methodGetAffectedProperties;
        }
	}
}
