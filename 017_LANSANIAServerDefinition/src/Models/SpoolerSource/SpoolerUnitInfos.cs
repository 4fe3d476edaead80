/*
 * Typed collection of SpoolerUnitInfo over NamedConfigurationModelCollectionBase: Add accepts only
 * spooler units, the integer indexer casts by position, and the string indexer finds a unit by
 * name through FindDocumentWithName.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.SpoolerSource
{
	[Serializable]
	public class SpoolerUnitInfos : NamedConfigurationModelCollectionBase
	{
		public SpoolerUnitInfos() : base()
		{
		}

		public new SpoolerUnitInfos Clone()
		{
			return (SpoolerUnitInfos)base.Clone();
		}

		public void Add(SpoolerUnitInfo spoolerUnitInfo)
		{
			base.Add(spoolerUnitInfo);
		}

		public new SpoolerUnitInfo this[int index]
		{
			get
			{
				return (SpoolerUnitInfo)base[index];
			}
		}

		public new SpoolerUnitInfo this[string name]
		{
			get
			{
				return (SpoolerUnitInfo)FindDocumentWithName(name);
			}
		}
	}
}
