/*
 * Fills one scalar target property from one or more source properties. ProcessTransformation picks
 * a path by the target's value kind. Binary targets take a direct type conversion of the source at
 * the last index, and String targets receive the combined text of all usable sources. Every other
 * kind combines that text and parses it into the matching Ais wrapper. Source text can first be
 * rewritten by a functoid invoked through the collaboration's functoid contexts. Every path
 * compares the old and new values and sets Updated only on a change.
 */
using System;
using LANSANIA.Transformation.CodeGen;
using System.Resources;
using LANSANIA.Transformation.Resources;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Transformation
{
    public class GenericPropertyTransformation : PropertyTransformation
    {
        //---------------------------------------------------
        public GenericPropertyTransformation() : base()
        {
            
        }

        //---------------------------------------------------
        protected override void ProcessTransformation(AisProperty target, AisProperty[] sources)
        {
            // With no sources nothing happens, and the target keeps both its value and its Updated
            // flag.
            if (sources.Length > 0)
            {
                switch (target.ValueType)
                {
                    // Binary targets bypass the text path, which would skip Binary sources anyway,
                    // and use a direct kind-to-kind conversion instead.
                    case AisType.Binary:
                        this.ConvertFirstSourceToOtherType(target, sources);
                        break;
                    // String targets are handled separately because they also get MaxLength
                    // truncation, which the other kinds do not.
                    case AisType.String :
                        this.ConvertToAisString(target, sources);
                        break;
                    default:
                        this.ConvertToOtherType(target, sources);
                        break;
                }
            }
        }
        //---------------------------------------------------
        private string PreprocessValue(AisProperty source, LANSANIA.Transformation.Data.TransformationProperty tSource)
        {
            // Without a functoid, the raw value's ToString is used; the only caller shown checks
            // that the value is non-null before calling.
            if (tSource.Functoid ==string.Empty || tSource.Functoid == null)
            {
                return source.Value.ToString();
            }
            else
            {
                return this.InvokeFunctoidInternal(source, tSource);
            }
        }
        //---------------------------------------------------
        private string InvokeFunctoidInternal(AisProperty source, LANSANIA.Transformation.Data.TransformationProperty tSource)
        {
            string functoidString = tSource.Functoid;
            // Functoid text is a semicolon-separated list: context name, method name, then one
            // Base64-encoded argument template per parameter. For "C;M;X;Y" the split yields four
            // parts and two argument slots. With fewer than two parts, the array size is negative
            // and the allocation throws.
            string[] functoids = functoidString.Split(';');
            object[] parameterValues = new object[functoids.Length - 2];


            // The context name selects a functoid context from the collaboration, and the method
            // name selects that method's context within it; its parameter contexts supply the
            // target types for the arguments.
            LANSANIA.Adapter.Integration.Runtime.Context.IIntegrationMethodContext methodContext =
                        ((LANSANIA.Adapter.Integration.Runtime.Context.IMethodComponentContext)(Collaboration.Context.FunctoidContexts[functoids[0]]))
                        .IntegrationMethodContexts[functoids[1]];

            for (int i=2; i < functoids.Length; i++)
            {
                // Parameter contexts are read from index 1 onward, so argument slot i-2 is typed
                // by parameter context i-1. For "C;M;X;Y", X is typed by context 1 and Y by
                // context 2.
                LANSANIA.Adapter.Integration.Runtime.Context.IIntegrationParameterContext parameterContext =  methodContext.IntegrationParameterContexts[i-1];

                 // Each template is decoded from Base64, every "#value" occurrence is replaced
                 // with the source value's text, and the result is converted to the parameter's
                 // declared type by its full name.
                 parameterValues[i - 2] = 
                     LANSANIA.Transformation.Data.TransformationProperty.MapValueToType(parameterContext.Type.FullName, (LANSANIA.Transformation.Data.TransformationProperty.FromBase64String(functoids[i])).Replace("#value", source.Value.ToString()));
            }

            // The method's return value is turned back into text, so the functoid's output
            // re-enters the same text-based conversion as unprocessed values.
            return (this.InvokeFunctoid(functoids[0], functoids[1], parameterValues)).ToString();
        }
        //---------------------------------------------------
        private AisString ConvertToAisString(Adapter.Data.AisProperty[] sources)
        {
             AisString outputValue = AisString.Empty;

            AisProperty source;
            // Sources are visited from the last index down to zero, and each text is appended with
            // +=; for three sources the order is 2, 1, 0.
            for (int i = sources.Length - 1; i >= 0; i--)
            {
                source = sources[i];
                // Null values and Binary, Document and DocumentCollection sources contribute
                // nothing; if all are skipped, the result stays AisString.Empty.
                if (
                    source.Value != null &&
                    source.ValueType != AisType.Binary &&
                    source.ValueType != AisType.Document &&
                    source.ValueType != AisType.DocumentCollection)
                {
                    // SourceTransformationProperties is indexed in parallel with sources, so it
                    // must have an entry at every index that reaches this line.
                    outputValue += new AisString(this.PreprocessValue(sources[i], this.SourceTransformationProperties[i]));
                }
            }

            return outputValue;
        }
        //---------------------------------------------------
        private void ConvertToAisString(AisProperty target, AisProperty[] sources)
        {
            AisString value = this.ConvertToAisString(sources);

              // Truncation runs only for a non-null value and a MaxLength of zero or more. With
              // MaxLength 5, "ABCDEFG" becomes "ABCDE"; MaxLength 0 yields an empty string; a
              // negative MaxLength leaves the value untouched.
              if (!value.IsNull && target.MaxLength >= 0)
                {
                    if (value.Length > target.MaxLength)
                    {
                       value =  (AisString)value.ToString().Substring(0, target.MaxLength);
                    }
                }
              // Updated is only ever set here, never cleared, so a flag raised earlier survives.
              if ((AisString)target != value)
              {
                  target.Updated = true;
              }
                // The value is assigned even when it is unchanged, replacing the stored wrapper
                // instance.
                target.Value = value;
        }
        //---------------------------------------------------
        private void ConvertToOtherType(AisProperty target, Adapter.Data.AisProperty[] sources)
        {
            if (sources.Length == 0)
            {
                return;
            }

            // All usable sources are combined into one text first, so with several sources the
            // combined text must still parse as a single value.
            string outputValue = this.ConvertToAisString(sources).ToString();

            // convert source to target
            switch (target.ValueType)
            {
                // Document and DocumentCollection targets have no case and are left unchanged,
                // although the source text, including any functoid call, is still computed above.
                case AisType.Boolean:
                    {
                        AisBoolean v;
                        // Empty text, for example when every source is null, becomes the kind's
                        // Null value instead of being parsed. The same rule applies in each case
                        // below except String.
                        if (outputValue == string.Empty)
                        {
                            v = AisBoolean.Null;
                        }
                        else
                        {
                            // Boolean.Parse accepts only "True" or "False" in any letter case,
                            // with surrounding white space allowed; any other text throws
                            // FormatException.
                            v = new AisBoolean(Boolean.Parse(outputValue));
                        }
                        if ((AisBoolean)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.Byte:
                    {
                        AisByte v;
                        if (outputValue == string.Empty)
                        {
                            v = AisByte.Null;
                        }
                        else
                        {
                            // Byte.Parse throws OverflowException outside 0 to 255, for example
                            // for "300", and FormatException for non-numeric text; neither is
                            // caught here.
                            v = new AisByte(Byte.Parse(outputValue));
                        }
                        if ((AisByte)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.DateTime:
                    {
                        AisDateTime v;
                        if (outputValue == string.Empty)
                        {
                            v = AisDateTime.Null;
                        }
                        else
                        {
                            // DateTime.Parse and the numeric parses below use the current culture,
                            // so the same text can parse differently, or fail, under another
                            // culture setting.
                            v = new AisDateTime(DateTime.Parse(outputValue));
                        }
                        if ((AisDateTime)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.Decimal:
                    {
                        AisDecimal v;
                        if (outputValue == string.Empty)
                        {
                            v = AisDecimal.Null;
                        }
                        else
                        {
                            v = new AisDecimal(Decimal.Parse(outputValue));
                        }
                        if ((AisDecimal)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.Double:
                    {
                        AisDouble v;
                        if (outputValue == string.Empty)
                        {
                            v = AisDouble.Null;
                        }
                        else
                        {
                            v = new AisDouble(Double.Parse(outputValue));
                        }
                        if ((AisDouble)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.Guid:
                    {
                        AisGuid v;
                        if (outputValue == string.Empty)
                        {
                            v = AisGuid.Null;
                        }
                        else
                        {
                            // The Guid constructor accepts the standard textual Guid formats and
                            // throws FormatException for anything else.
                            v = new AisGuid(new Guid(outputValue));
                        }
                        if ((AisGuid)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.Int32:
                    {
                        AisInt v;
                        if (outputValue == string.Empty)
                        {
                            v = AisInt.Null;
                        }
                        else
                        {
                            v = new AisInt(Int32.Parse(outputValue));
                        }
                        if ((AisInt)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.Int64:
                    {
                        AisLong v;
                        if (outputValue == string.Empty)
                        {
                            v = AisLong.Null;
                        }
                        else
                        {
                            v = new AisLong(long.Parse(outputValue));
                        }
                        if ((AisLong)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.Int16:
                    {
                        AisShort v;
                        if (outputValue == string.Empty)
                        {
                            v = AisShort.Null;
                        }
                        else
                        {
                            // Int16.Parse throws OverflowException outside -32768 to 32767, for
                            // example for "40000".
                            v = new AisShort(Int16.Parse(outputValue));
                        }
                        if ((AisShort)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.Single:
                    {
                        AisSingle v;
                        if (outputValue == string.Empty)
                        {
                            v = AisSingle.Null;
                        }
                        else
                        {
                            v = new AisSingle(Single.Parse(outputValue));
                        }
                        if ((AisSingle)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
                case AisType.String :
                    {
                        AisString v = new AisString(outputValue);
                        if ((AisString)target != v)
                        {
                            target.Updated = true;
                        }
                        target.Value = v;
                        break;
                    }
            }
        }
        //---------------------------------------------------
        private void ConvertFirstSourceToOtherType(Adapter.Data.AisProperty target, Adapter.Data.AisProperty[] sources)
        {
            if (sources.Length == 0)
            {
                return;
            }

            // Only the source at the last index is used, and no functoid is applied on this path,
            // unlike the text-based conversions.
            AisProperty source = sources[sources.Length - 1];

            // When TransformationProperty reports the kinds as not convertible, or Convert returns
            // null, the target is left as it was and no error is raised.
            if (LANSANIA.Transformation.Data.TransformationProperty.CanConvert(source.ValueType, target.ValueType))
            {
                  object o = LANSANIA.Transformation.Data.TransformationProperty.Convert(source.ValueType, target.ValueType, source);

                  if (o == null)
                  {
                      return;
                  }

                  // The converted object is cast to the wrapper for the target kind, so Convert
                  // must return an instance of that wrapper or the cast throws
                  // InvalidCastException.
                  switch( target.ValueType )
                  {
                      case LANSANIA.Adapter.Data.Definition.AisType.Boolean:
                          if ((AisBoolean)target != (AisBoolean)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisBoolean)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Binary:
                          if ((AisBinary)target != (AisBinary)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisBinary)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Byte:
                          if ((AisByte)target != (AisByte)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisByte)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.DateTime:
                          if ((AisDateTime)target != (AisDateTime)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisDateTime)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Decimal:
                          if ((AisDecimal)target != (AisDecimal)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisDecimal)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Double:
                          if ((AisDouble)target != (AisDouble)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisDouble)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Guid:
                          if ((AisGuid)target != (AisGuid)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisGuid)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Int32:
                          if ((AisInt)target != (AisInt)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisInt)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Int64:
                          if ((AisLong)target != (AisLong)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisLong)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Int16:
                          if ((AisShort)target != (AisShort)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisShort)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.Single:
                          if ((AisSingle)target != (AisSingle)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisSingle)o;
                          break;

                      case LANSANIA.Adapter.Data.Definition.AisType.String:
                          if ((AisString)target != (AisString)o)
                          {
                              target.Updated = true;
                          }
                          target.Value = (AisString)o;
                          break;
                  }
            }
        }
    }
}
