/*
 * Adds an import-failure category to the configuration model exception and reuses its
 * resource-based message building, so keys are still looked up under the
 * "ConfigurationModelException." prefix. Only the two constructors that take an ExceptionType set
 * the category; the other four forward to the base and leave it at Unknown.
 */
using System;

namespace LANSANIA.Server.Definition.Models.Base;

[Serializable]
public class ImportConfigurationModelException : ConfigurationModelException
{
    public enum ExceptionType
    {
        UnsupportedDocumentName,
        Unknown,
        // The root element is not this model's: the file may hold another form (a collection).
        ImportFileNotUsable = UnsupportedDocumentName,
        ElementParsingError = UnsupportedDocumentName
    }

    /// <summary>
    /// Constructors without a type leave this at Unknown.
    /// </summary>
    private ExceptionType importExceptionType = ExceptionType.Unknown;

    public ImportConfigurationModelException(string resKey, params object[] parameters)
        : base(resKey, parameters)
    {
    }

    public ImportConfigurationModelException(IFormatProvider provider, string resKey, params object[] parameters)
        : base(provider, resKey, parameters)
    {
    }

    public ImportConfigurationModelException(Exception innerException, string resKey, params object[] parameters)
        : base(innerException, resKey, parameters)
    {
    }

    public ImportConfigurationModelException(Exception innerException, IFormatProvider provider, string resKey, params object[] parameters)
        : base(innerException, provider, resKey, parameters)
    {
    }

    /// <summary>
    /// No overload combines a category with a format provider, so a categorized exception formats
    /// its message with the current culture.
    /// </summary>
    public ImportConfigurationModelException(ExceptionType importExceptionType, string resKey, params object[] parameters)
        : base(resKey, parameters)
    {
        this.importExceptionType = importExceptionType;
    }

    public ImportConfigurationModelException(ExceptionType importExceptionType, Exception innerException, string resKey, params object[] parameters)
        : base(innerException, resKey, parameters)
    {
        this.importExceptionType = importExceptionType;
    }

    /// <summary>
    /// Read-only; the value is fixed at construction.
    /// </summary>
    public ExceptionType ImportExceptionType => importExceptionType;
}
