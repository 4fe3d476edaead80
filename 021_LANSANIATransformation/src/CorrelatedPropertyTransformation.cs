/*
 * Turns one source value into a target value by looking it up in a correlation or association of
 * the collaboration. The relation is chosen from the correlation info registered under this
 * component's ID. Forward lookups go from source to target, and inverted ones go from target to
 * source. The value found is converted from a string to the target property's type.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation
{
	public class CorrelatedPropertyTransformation : LANSANIA.Transformation.PropertyTransformation
	{
		public CorrelatedPropertyTransformation()
		{
		}

		protected override object TransformProperty(object[] sources)
		{
			// Only the first source is used, as its string form.
			string sourceValue = sources[0].ToString();

			CorrelationBase corr = null;
			AssociationBase assoc = null;
			IRelation rel = null;
			IBidirectionalRelation birel = null;
			object targetValue = null;

			if (this.CorrelationInfo == null) 
			{
				throw new ArgumentException(LANSANIA.Transformation.Resources.ErrorMessages.GetMessage("Message_CorrelationInformationMissing"));
			}

			// For associations, the entry must be an IRelation. An inverted lookup also needs an
			// IBidirectionalRelation, since only that offers GetRelationsWithTarget. Each of these
			// failures throws the same not-found message.
			if (this.CorrelationInfo.Type == RelationType.Association)
			{
				assoc = Collaboration.Applications[this.CorrelationInfo.Application].Entities[this.CorrelationInfo.Entity].Associations[this.CorrelationInfo.Name];
				if(assoc == null)
				{
					throw new ArgumentException(string.Format(LANSANIA.Transformation.Resources.ErrorMessages.GetMessage("Message_CorrelationNotFound"), this.CorrelationInfo.Name));
				}
				rel = assoc as IRelation;
				if(rel == null)
				{
					throw new ArgumentException(string.Format(LANSANIA.Transformation.Resources.ErrorMessages.GetMessage("Message_CorrelationNotFound"), this.CorrelationInfo.Name));
				}
				birel = assoc as IBidirectionalRelation;
				if(birel == null && this.CorrelationInfo.Inverted)
				{
					throw new ArgumentException(string.Format(LANSANIA.Transformation.Resources.ErrorMessages.GetMessage("Message_CorrelationNotFound"), this.CorrelationInfo.Name));
				}
			}
			else
			{
				corr = Collaboration.Correlations[this.CorrelationInfo.Name];
				if (corr == null) 
				{
					throw new ArgumentException(string.Format(LANSANIA.Transformation.Resources.ErrorMessages.GetMessage("Message_CorrelationNotFound"), this.CorrelationInfo.Name));
				}
			}

			if (this.CorrelationInfo.Type == RelationType.Association)
			{
				if(this.CorrelationInfo.Inverted == false)
				{
					Identity id;
					// The identity holds an int when the provider's value type is int, so the
					// source text must parse; for example "42" becomes 42, while "4a" makes
					// int.Parse throw FormatException.
					if(rel.SourceIdentityProvider.IdentityValueType == typeof(int))
					{
						id = new Identity(rel.SourceIdentityProvider, int.Parse(sourceValue));
					}
					else
					{
						id = new Identity(rel.SourceIdentityProvider, sourceValue);
					}
					RelationData[] rds = rel.GetRelationsWithSource(id);
					// Exactly one relation must match; zero matches and several matches both
					// throw.
					if(rds.Length != 1)
					{
						throw new System.ArgumentException("No Excact Correlated Value found");
					}

					targetValue = rds[0].TargetIdentity;							
				}
				else
				{
					Identity id;
					if(rel.TargetIdentityProvider.IdentityValueType == typeof(int))
					{
						id = new Identity(rel.TargetIdentityProvider, int.Parse(sourceValue));
					}
					else
					{
						id = new Identity(rel.TargetIdentityProvider, sourceValue);
					}
					RelationData[] rds = birel.GetRelationsWithTarget(id);
					if(rds.Length != 1)
					{
						throw new System.ArgumentException("No Excact Correlated Value found");
					}

					targetValue = rds[0].SourceIdentity;
				}
			}
			else
			{
				if(this.CorrelationInfo.Inverted == false)
				{
					// Plain correlations are keyed by Identity, int or string according to
					// SourceType, or TargetType when inverted. The source text is converted to
					// match before Get or GetInverted is called.
					if(corr.SourceType == typeof(Identity))
					{
						if(corr.SourceIdentityProvider.IdentityValueType == typeof(int))
						{
							targetValue = corr.Get(new Identity(corr.SourceIdentityProvider, int.Parse(sourceValue)));
						}
						else
						{
							targetValue = corr.Get(new Identity(corr.SourceIdentityProvider, sourceValue));
						}
					}
					else if(corr.SourceType == typeof(int))
					{
						targetValue = corr.Get(int.Parse(sourceValue));
					}
					else
					{
						targetValue = corr.Get(sourceValue);
					}				
				}
				else
				{
					if(corr.TargetType == typeof(Identity))
					{
						if(corr.TargetIdentityProvider.IdentityValueType == typeof(int))
						{
							targetValue = corr.GetInverted(new Identity(corr.TargetIdentityProvider, int.Parse(sourceValue)));
						}
						else
						{
							targetValue = corr.GetInverted(new Identity(corr.TargetIdentityProvider, sourceValue));
						}
					}
					else if(corr.TargetType == typeof(int))
					{
						targetValue = corr.GetInverted(int.Parse(sourceValue));
					}
					else
					{
						targetValue = corr.GetInverted(sourceValue);
					}				
				}
			}

			// An Identity result is reduced to the text of its inner value, and any other non-null
			// result uses ToString. Either way the text is converted from AisAnyString to the
			// target's value type, and a null result throws with the source value in the message.
			if (targetValue is Identity)
			{
				return TransformationProperty.Convert(Adapter.Data.Definition.AisType.AisAnyString, this.Target.ValueType, new LANSANIA.Adapter.Data.Types.AisString(((Identity)targetValue).Value.Value.ToString()));
			}
			else
			{
				if (targetValue != null)
				{
					return LANSANIA.Transformation.Data.TransformationProperty.Convert(Adapter.Data.Definition.AisType.AisAnyString, this.Target.ValueType, new LANSANIA.Adapter.Data.Types.AisString(targetValue.ToString()));
				}
				else
				{
					throw new ArgumentException(string.Format(LANSANIA.Transformation.Resources.ErrorMessages.GetMessage("Message_CorrelatedSourceValueMissing"), sourceValue));
				}		
			}			
    }
    #region Private Members
    /// <summary>
    /// Looks up the correlation info by ComponentId. The as cast yields null when the stored entry
    /// is not a TransformationCorrelationInfo, and TransformProperty then reports missing
    /// correlation information.
    /// </summary>
    private TransformationCorrelationInfo CorrelationInfo
    {
      get
      {
				return this.TransformationContext.Model.TransformationCorrelations[this.ComponentId] as TransformationCorrelationInfo;
      }
    }
    #endregion
  }
}
