/*
 * Turns the constant that an InvocationInfo stores as a string, together with the name of its
 * target type, into a typed object. ValidateConstValue is a boolean front to
 * GetConstValueAsObject, which requires a Const invocation and hands off to ConvertToInstance.
 * That method picks a conversion by the resolved type's full name and reports the failures it
 * catches as ArgumentException. IsSupportedConstantType answers the matching question for a Type,
 * using IsBaseAisType for the scalar, string and binary types and an Identity check for
 * identities.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Server.Definition.Toolkit
{
    public class InvocationInfoHelper
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated; every member is static.
        /// </summary>
        private InvocationInfoHelper() { }

        /// <summary>
        /// Returns true if the InvocationInfo has a valid constant value
        /// </summary>
        /// <param name="invocationInfo"></param>
        /// <returns></returns>
        public static bool ValidateConstValue(InvocationInfo invocationInfo)
        {
            // Because ArgumentNullException derives from ArgumentException, a null invocationInfo,
            // a non-Const invocation, a null value for a non-nullable type and a parse failure
            // wrapped by ConvertToInstance all give false here.
            try
            {
                // The converted value is discarded and only whether conversion throws matters, so
                // the full conversion still runs, including any identity provider lookup.
                GetConstValueAsObject(invocationInfo);
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns the constant value if it makes sense but only if the InvocationInfo refers to a constant value.
        /// If not an ArgumentException is thrown
        /// </summary>
        /// <param name="invocationInfo"></param>
        /// <returns></returns>
        public static object GetConstValueAsObject(InvocationInfo invocationInfo)
        {
            // A null argument throws ArgumentNullException, which ValidateConstValue catches as an
            // ArgumentException and reports as false.
            if (invocationInfo == null) { throw new ArgumentNullException("invocationInfo"); }

            // Any other invocation type reaches the throw below, so callers must check the type
            // first or handle the ArgumentException.
            if (invocationInfo.InvocationType == InvocationType.Const)
            {
                return ConvertToInstance(invocationInfo);
            }

            throw new ArgumentException("No constant value exists.");
        }

        /// <summary>
        /// Returns true if a constant value of the type can be created by this class
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsSupportedConstantType(Type type)
        {
            // A null type fails every IsAssignableFrom check in both helpers, so the result is
            // false.
            if (IsBaseAisType(type))
            {
                return true;
            }
            else if (typeof(Identity).IsAssignableFrom(type))
            {
                return true;
            }

            return false;
        }

        private static object ConvertToInstance(InvocationInfo invocationInfo)
        {
            // Read before the try so the catch can quote the raw string in its message.
            string constValue = invocationInfo.ConstValue;

            // Type.GetType returns null for a name it cannot resolve; the resulting exception
            // inside the try is wrapped as ArgumentException by the catch, which then reports the
            // stored type name instead of constType.FullName.
            Type constType = Type.GetType(invocationInfo.ConstantType);
            try
            {
                // Type.ToString gives the full name, for example System.Int32, or System.Byte[]
                // for a byte array, so the cases compare exact names and derived types are not
                // matched.
                switch (constType.ToString())
                {
                    case "LANSANIA.Adapter.Data.Types.AisString":
                        // The string, byte, binary and identity cases map a null constant to null;
                        // every other case throws ArgumentNullException, which the catch rethrows
                        // unchanged.
                        if (constValue == null) { return null; }
                        return new AisString(constValue);
                    case "System.String":
                        if (constValue == null) { return null; }
                        return constValue;
                    case "LANSANIA.Adapter.Data.Types.AisBoolean":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        // Convert.ToBoolean accepts only True or False, ignoring case and
                        // surrounding white space; a value such as 1 throws FormatException, which
                        // the catch turns into ArgumentException.
                        return new AisBoolean(Convert.ToBoolean(constValue));
                    case "System.Boolean":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return Convert.ToBoolean(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisInt":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return new AisInt(Convert.ToInt32(constValue));
                    case "System.Int32":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        // Convert.ToInt32 parses with the current culture; for example, 42 becomes
                        // 42, while 4.2 throws FormatException and 3000000000 throws
                        // OverflowException, and the catch wraps both.
                        return Convert.ToInt32(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisLong":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return new AisLong(Convert.ToInt64(constValue));
                    case "System.Int64":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return Convert.ToInt64(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisDateTime":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return new AisDateTime(Convert.ToDateTime(constValue));
                    case "System.DateTime":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        // Convert.ToDateTime also uses the current culture, so the same text can
                        // parse differently on machines with other regional settings.
                        return Convert.ToDateTime(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisByte":
                        if (constValue == null) { return null; }
                        return new AisByte(Convert.ToByte(constValue));
                    case "System.Byte":
                        if (constValue == null) { return null; }
                        // A byte must lie in 0 to 255; 300 throws OverflowException, which becomes
                        // an ArgumentException naming the value and type.
                        return Convert.ToByte(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisDecimal":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return new AisDecimal(Convert.ToDecimal(constValue));
                    case "System.Decimal":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return Convert.ToDecimal(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisDouble":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return new AisDouble(Convert.ToDouble(constValue));
                    case "System.Double":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return Convert.ToDouble(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisGuid":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return new AisGuid(constValue);
                    case "System.Guid":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        // new Guid accepts the common text forms, such as 32 hex digits with or
                        // without hyphens and braces; anything else throws FormatException, which
                        // is wrapped below.
                        return new Guid(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisShort":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return new AisShort(Convert.ToInt16(constValue));
                    case "System.Int16":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return Convert.ToInt16(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisSingle":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return new AisSingle(Convert.ToSingle(constValue));
                    case "System.Single":
                        if (constValue == null) { throw new ArgumentNullException("parameterValue", string.Format("The parameterValue is of type '{0}' and cannot be null.", constType.ToString())); }
                        return Convert.ToSingle(constValue);
                    case "LANSANIA.Adapter.Data.Types.AisBinary":
                        if (constValue == null) { return null; }
                        return new AisBinary(Convert.FromBase64String(constValue));
                    case "System.Byte[]":
                        if (constValue == null) { return null; }
                        // Binary constants are stored as Base64; for example, AQID decodes to the
                        // three bytes 1, 2 and 3, and invalid Base64 throws FormatException.
                        return Convert.FromBase64String(constValue);
                    case "LANSANIA.Adapter.Integration.Identity":
                        if (constValue == null) { return null; }
                        // An identity constant has the form providerName:value; for example, P:42
                        // splits into P and 42.
                        string[] elements = constValue.Split(':');

                        // A value with no colon gives one part and a second colon gives three, so
                        // both are rejected, while P: passes this check with an empty value part.
                        if (elements.Length != 2) { throw new ArgumentException(string.Format("Invalid identity format: '{0}'", constValue)); }

                        // The invocation's context must be an InvocationContext; any other context
                        // throws InvalidCastException, which the catch reports as a conversion
                        // failure.
                        InvocationContext context = (InvocationContext)invocationInfo.Context;
                        IApplicationContext applicationContext = context.ApplicationContext;

                        IdentityProviderName identityProviderName = IdentityProviderName.Parse(elements[0]);

                        // The provider is looked up in the collaboration reached through the
                        // application context, and it decides how the value part is typed.
                        IIdentityProvider identityProvider = applicationContext.CollaborationContext.GetIdentityProvider(identityProviderName);
                        // A provider whose identity values are Int32 gets the value part parsed as
                        // an integer, so P:42 yields the number 42 and P:abc fails; any other
                        // provider gets the text as it is.
                        if (identityProvider.IdentityValueType == typeof(System.Int32))
                        {
                            return new Identity(identityProvider, Convert.ToInt32(elements[1]));
                        }
                        return new Identity(identityProvider, elements[1]);
                    default:
                        // Unlisted type names, including subclasses of the listed types, end here;
                        // this ArgumentException passes through the catch unchanged.
                        throw new ArgumentException(string.Format("A value of the type '{0}' is not accepted.", constType.FullName));
                }
            }
            catch (Exception ex)
            {
                // ArgumentException and its subclasses, such as the ArgumentNullException thrown
                // above, are rethrown with their own message and stack.
                if (ex is ArgumentException)
                {
                    throw;
                }

                // Every other failure, such as FormatException, OverflowException or
                // InvalidCastException, becomes a single ArgumentException; the original exception
                // is not attached as its inner exception.
                throw new ArgumentException(string.Format("The value '{0}' cannot be converted to the type '{1}'", constValue, constType != null ? constType.FullName : invocationInfo.ConstantType));
            }
        }

        /// <summary>
        /// Returns true when the type equals or derives from one of the wrapper types or their
        /// matching system types, which is the same set the switch in ConvertToInstance converts,
        /// apart from Identity. For sealed types such as String or Int32, only the exact type
        /// passes.
        /// </summary>
        private static bool IsBaseAisType(Type parameterType)
        {
            if (typeof(AisString).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(String).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisBoolean).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Boolean).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisInt).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Int32).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisLong).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Int64).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisDateTime).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(DateTime).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisByte).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Byte).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisDecimal).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Decimal).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisDouble).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Double).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisGuid).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Guid).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisShort).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Int16).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisSingle).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Single).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(AisBinary).IsAssignableFrom(parameterType))
            {
                return true;
            }
            else if (typeof(Byte[]).IsAssignableFrom(parameterType))
            {
                // Byte[] covers binary constants, which ConvertToInstance reads as Base64.
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
