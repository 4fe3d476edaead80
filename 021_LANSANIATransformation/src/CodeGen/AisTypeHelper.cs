/*
 * Translates an AisType enum value into the System.Type that represents that kind, for use by code
 * generation. The helper keeps no state: the static method is a plain switch, and the instance
 * constructor does nothing.
 */
using System;
using System.CodeDom;
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Transformation.CodeGen
{
    /// <summary>
    /// Can be instantiated, but it has no members beyond the static lookup, so an instance adds
    /// nothing.
    /// </summary>
    public class AisTypeHelper
    {
        //-------------------------------------------------------------
        public AisTypeHelper()
        {
        }

        //-------------------------------------------------------------
        public static Type GetAisType(LANSANIA.Adapter.Data.Definition.AisType valueType)
        {
            // Scalar kinds map to wrapper types in LANSANIA.Adapter.Data.Types. Document and
            // DocumentCollection map to definition types in LANSANIA.Adapter.Data.Definition instead.
            switch (valueType)
            {
                case LANSANIA.Adapter.Data.Definition.AisType.Binary:
                    return typeof(LANSANIA.Adapter.Data.Types.AisBinary);
                case LANSANIA.Adapter.Data.Definition.AisType.Boolean:
                    return typeof(LANSANIA.Adapter.Data.Types.AisBoolean);
                case LANSANIA.Adapter.Data.Definition.AisType.Byte:
                    return typeof(LANSANIA.Adapter.Data.Types.AisByte);
                case LANSANIA.Adapter.Data.Definition.AisType.DateTime:
                    return typeof(LANSANIA.Adapter.Data.Types.AisDateTime);
                case LANSANIA.Adapter.Data.Definition.AisType.Decimal:
                    return typeof(LANSANIA.Adapter.Data.Types.AisDecimal);
                // Unlike the scalar cases, these two return definition types that describe
                // structure rather than value wrappers, so callers cannot treat every result as a
                // value holder.
                case LANSANIA.Adapter.Data.Definition.AisType.Document:
                    return typeof(LANSANIA.Adapter.Data.Definition.AisDocumentType);
                case LANSANIA.Adapter.Data.Definition.AisType.DocumentCollection:
                    return typeof(LANSANIA.Adapter.Data.Definition.AisDocumentCollectionType);
                case LANSANIA.Adapter.Data.Definition.AisType.Double:
                    return typeof(LANSANIA.Adapter.Data.Types.AisDouble);
                case LANSANIA.Adapter.Data.Definition.AisType.Guid:
                    return typeof(LANSANIA.Adapter.Data.Types.AisGuid);
                // Enum member names and wrapper names differ for the integer kinds: Int32 maps to
                // AisInt, Int64 to AisLong and Int16 to AisShort.
                case LANSANIA.Adapter.Data.Definition.AisType.Int32:
                    return typeof(LANSANIA.Adapter.Data.Types.AisInt);
                case LANSANIA.Adapter.Data.Definition.AisType.Int64:
                    return typeof(LANSANIA.Adapter.Data.Types.AisLong);
                case LANSANIA.Adapter.Data.Definition.AisType.Int16:
                    return typeof(LANSANIA.Adapter.Data.Types.AisShort);
                case LANSANIA.Adapter.Data.Definition.AisType.Single:
                    return typeof(LANSANIA.Adapter.Data.Types.AisSingle);
                case LANSANIA.Adapter.Data.Definition.AisType.String:
                    return typeof(LANSANIA.Adapter.Data.Types.AisString);
                // Any enum value without a case, including members added later, yields null rather
                // than an exception, so callers need a null check before using the result.
                default:
                    return null;
            }
        }
        //-------------------------------------------------------------
    }
}
