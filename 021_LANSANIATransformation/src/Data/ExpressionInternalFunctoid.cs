/*
 * Describes the built-in expression-editor functoids: an inline IF and five Try statements for
 * boolean, date-time, double, integer and string values. Each description is an
 * ExpressionFunctiodInfo built fresh on every call, tagged with the internal context name and
 * given its parameter list. Lookups work either by enum value or by the enum member's name, and
 * the enum overload is the one that builds the object. GetInteralFunctoids collects all six.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Adapter.Data.Types;

namespace LANSANIA.Transformation.Data
{
    public static class ExpressionInternalFunctoid
    {
        //-------------------------------------------------------------
        public const string ContextName = "AISExpressionEditorInternal";

        //-------------------------------------------------------------
        public static ExpressionFunctiodInfo[] GetInteralFunctoids()
        {
            // The array size is fixed at six and filled in a fixed order, with InlineIF first, so
            // a new enum member needs both a larger array and an extra line here.
            ExpressionFunctiodInfo[] plInternalFunctoidInfos = new ExpressionFunctiodInfo[6];
            plInternalFunctoidInfos[0] = GetInteralFunctoid(ExpressionInternalFunctoids.InlineIF);
            plInternalFunctoidInfos[1] = GetInteralFunctoid(ExpressionInternalFunctoids.TryBooleanStatement);
            plInternalFunctoidInfos[2] = GetInteralFunctoid(ExpressionInternalFunctoids.TryDateTimeStatement);
            plInternalFunctoidInfos[3] = GetInteralFunctoid(ExpressionInternalFunctoids.TryDoubleStatement);
            plInternalFunctoidInfos[4] = GetInteralFunctoid(ExpressionInternalFunctoids.TryIntegerStatement);
            plInternalFunctoidInfos[5] = GetInteralFunctoid(ExpressionInternalFunctoids.TryStringStatement);

            

            // A new array holding newly built descriptions is returned each time, so callers may
            // modify them without affecting later calls.
            return plInternalFunctoidInfos;
        }

        //-------------------------------------------------------------
        private static ExpressionFunctiodInfo GetTryFunctoid(string name, string displayName, Type type)
        {
            ExpressionFunctiodInfo info = new ExpressionFunctiodInfo();
            // Every internal functoid carries the same context name, taken from the enum member's
            // name.
            info.MethodComponentContextName = ExpressionInternalFunctoidContext.AISExpressionEditorInternal.ToString();
            info.Name = name;
            info.Description = displayName;
            info.DisplayName = displayName;
            // Each Try functoid is typed as returning bool, whatever the type of its statement
            // parameter.
            info.SetType(typeof(bool));
            // A single parameter named statement, typed by the caller; for example, the integer
            // variant passes AisInt.
            ExpressionParameterInfo parameterInfo = new ExpressionParameterInfo(type, "statement");
            info.ExpressionParameterInfos.Add(parameterInfo);

            
            return info;}

        //-------------------------------------------------------------
        public static ExpressionFunctiodInfo GetInteralFunctoid(string name)
        {
            // Matching is exact and case-sensitive against enum member names: "InlineIF" resolves,
            // while "inlineIf" or any unknown text falls through to null.
            if (name == ExpressionInternalFunctoids.InlineIF.ToString())
            {
                return GetInteralFunctoid(ExpressionInternalFunctoids.InlineIF);
            }
            if (name == ExpressionInternalFunctoids.TryBooleanStatement.ToString())
            {
                return GetInteralFunctoid(ExpressionInternalFunctoids.TryBooleanStatement);
            }
            if (name == ExpressionInternalFunctoids.TryDateTimeStatement.ToString())
            {
                return GetInteralFunctoid(ExpressionInternalFunctoids.TryDateTimeStatement);
            }
            if (name == ExpressionInternalFunctoids.TryDoubleStatement.ToString())
            {
                return GetInteralFunctoid(ExpressionInternalFunctoids.TryDoubleStatement);
            }
            if (name == ExpressionInternalFunctoids.TryIntegerStatement.ToString())
            {
                return GetInteralFunctoid(ExpressionInternalFunctoids.TryIntegerStatement);
            }
            if (name == ExpressionInternalFunctoids.TryStringStatement.ToString())
            {
                return GetInteralFunctoid(ExpressionInternalFunctoids.TryStringStatement);
            }
            return null;
        }
        //-------------------------------------------------------------
        public static ExpressionFunctiodInfo GetInteralFunctoid(ExpressionInternalFunctoids name)
        {
            ExpressionParameterInfo info3;
            ExpressionFunctiodInfo functoid = null;
            // A value with no case, such as a cast integer outside the enum, leaves functoid null,
            // and null is returned.
            switch (name)
            {
                case ExpressionInternalFunctoids.InlineIF:
                    functoid = new ExpressionFunctiodInfo();
                    functoid.MethodComponentContextName = ExpressionInternalFunctoidContext.AISExpressionEditorInternal.ToString();
                    functoid.Name = ExpressionInternalFunctoids.InlineIF.ToString();
                    functoid.Description = "Inline IF";
                    functoid.DisplayName = "Inline IF";
                    // Unlike the Try functoids, InlineIF takes three parameters and never calls
                    // SetType. Only the condition is typed (bool); both statements are given a
                    // null type.
                    info3 = new ExpressionParameterInfo(typeof(bool), "expression");
                    functoid.ExpressionParameterInfos.Add(info3);
                    info3 = new ExpressionParameterInfo(null, "statement1");
                    functoid.ExpressionParameterInfos.Add(info3);
                    info3 = new ExpressionParameterInfo(null, "statement2");
                    functoid.ExpressionParameterInfos.Add(info3);
                    break;

                case ExpressionInternalFunctoids.TryBooleanStatement:
                    // The boolean variant types its parameter as plain bool, whereas the other Try
                    // variants use Ais wrapper types.
                    functoid = GetTryFunctoid(ExpressionInternalFunctoids.TryBooleanStatement.ToString(), "Try Boolean Statement", typeof(bool));
                    break;

                case ExpressionInternalFunctoids.TryDateTimeStatement:
                    functoid = GetTryFunctoid(ExpressionInternalFunctoids.TryDateTimeStatement.ToString(), "Try DateTime Statement", typeof(AisDateTime));
                    break;

                case ExpressionInternalFunctoids.TryDoubleStatement:
                    functoid = GetTryFunctoid(ExpressionInternalFunctoids.TryDoubleStatement.ToString(), "Try Double Statement", typeof(AisDouble));
                    break;

                case ExpressionInternalFunctoids.TryIntegerStatement:
                    functoid = GetTryFunctoid(ExpressionInternalFunctoids.TryIntegerStatement.ToString(), "Try Integer Statement", typeof(AisInt));
                    break;

                case ExpressionInternalFunctoids.TryStringStatement:
                    functoid = GetTryFunctoid(ExpressionInternalFunctoids.TryStringStatement.ToString(), "Try String Statement", typeof(AisString));
                    break;
            }
            return functoid;
        }
        //-------------------------------------------------------------
    }
}
