using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Server.Extension.Report
{
	/// <summary>
	/// Holds a report's parameters and reportlets in ordered lists. The XmlInclude attributes let
	/// XmlSerializer handle the nested types that are stored in untyped ArrayLists.
	/// </summary>
	[XmlInclude(typeof(ReportConfig.ReportletItem))]
	[XmlInclude(typeof(ReportConfig.Parameter))]
	[Serializable()]
	public class ReportConfig
	{
		#region Member variables

		/// <summary>
		/// list of parameters
		/// </summary>
		private ArrayList parameterList;
		 
		/// <summary>
		/// list of reportlets
		/// </summary>
		private ArrayList reportLetList;
		 
		/// <summary>
		/// Only adding, swapping and removing reportlets set this flag. The parameter methods leave
		/// it as it is, so callers that edit parameters must set HasChanged themselves.
		/// </summary>
		private bool hasChanged;

		/// <summary>
		/// Values are written and parsed by name, not by number. Members without an explicit value
		/// count up from 0, so String is 13. Identity is fixed at 15, which leaves 14 unused.
		/// Renaming a member breaks stored names, and renumbering breaks any stored numeric values.
		/// </summary>
		public enum ReportAisParameterType: int 	
		{
			AisDocument,
			AisDocumentCollection,
			Boolean,
			Byte,
			DateTime,
			Decimal,
			Double,
			Guid,
			Short,
			Int,
			Long,
			Single,
			Binary,
			String,
			Identity = 15
		}
	

		/// <summary>
		/// A plain reportlet gets a unique layout caption. A composite reportlet uses its name as
		/// its layout caption.
		/// </summary>
		public enum ReportletType: int
		{
			Reportlet,
			CompositeReportlet
		}


		/// <summary>
		/// NotAssigned is 0, so it is also the value of a field that has never been set.
		/// </summary>
		public enum AssignmentType: int
		{
			NotAssigned,
			Parameter,
			Constant,
			Functoid
		}
		#endregion
		public bool HasChanged {
			get {
				return hasChanged;
			}
			set {
				this.hasChanged = value;
			}
		}
		 
		public ArrayList ParameterList {
			get {
				return this.parameterList;
			}
		}

		public ArrayList ReportLetList {
			get {
				return this.reportLetList;
			}
		}


		public ReportConfig ()
		{
			this.parameterList = new ArrayList ();	
			this.reportLetList = new ArrayList ();
			this.hasChanged = false;
		}

		/// <summary>
		/// The type must be the name of a ReportAisParameterType member, otherwise the enum
		/// converter throws. Duplicate names are not rejected here, so callers check
		/// ParameterExists first. The return value is the index in ParameterList.
		/// </summary>
		public int AddParameter (string name, string type)
		{
			Parameter param = new Parameter (name, ConvertToReportAisParameterType(type));
			int index = parameterList.Add (param);
			return index;
		}
	
		/// <summary>
		/// The old entry is replaced by a new Parameter object. The assignments that refer to it
		/// are then found by oldName and renamed. Both steps are needed because the assignments
		/// match on name, not on this list slot.
		/// </summary>
		public void EditParameter (int index, string name, string oldName, string type) {
 
			// A type string that is not a member name throws before the list is touched.
			Parameter param = new Parameter (name, ConvertToReportAisParameterType(type));
			parameterList[index] = param;
			ChangeParameter (param, oldName);
		}

		/// <summary>
		/// changes the Parameters in the list
		/// </summary>
		/// <param name="param1"></param>
		/// <param name="param2"></param>
		public void ChangeParameter (int param1, int param2)
		{
			Parameter help = (Parameter) parameterList[param1];
			parameterList[param1] = parameterList[param2];
			parameterList[param2] = help;
		}

		/// <summary>
		/// Get Parameter by Name
		/// </summary>
		/// <param name="paramName"></param>
		/// <returns></returns>
		public ReportConfig.Parameter GetParameter (string paramName) 
		{
			foreach (ReportConfig.Parameter param in parameterList)
			{
				if (param.Name == paramName)
				{					
					return param;
				}
			}
			return null;
		}

		/// <summary>
		/// Get Parameter position by Name
		/// </summary>
		/// <param name="paramName"></param>
		/// <returns></returns>
		public int GetParameterPosition (string paramName) 
		{
			int count = 0;
			foreach (ReportConfig.Parameter param in parameterList)
			{
				if (param.Name == paramName)
				{					
					return count;
				}
				count++;
			}
			return -1;
		}
		 
		/// <summary>
		/// Checks whether param name exists already
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool ParameterExists(string name) 
		{
			foreach (Parameter param in parameterList)
			{
				if (param.Name == name)
				{					
					return true;
				}
			}
			return false;
		}
		 
		/// <summary>
		/// removes the item in the list at the index position
		/// </summary>
		/// <param name="index"></param>
		public void RemoveParameter (int index)
		{
			parameterList.RemoveAt(index);
		}

		/// <summary>
		/// Get reportlet item by reportlet caption
		/// </summary>
		/// <param name="reportletCaption"></param>
		/// <returns></returns>
		public ReportConfig.ReportletItem GetReportLetItem (string reportletCaptionLayout) 
		{
			foreach (ReportConfig.ReportletItem item in reportLetList)
			{
				if (item.ReportletCaptionLayout == reportletCaptionLayout)
				{					
					return item;
				}
			}
			return null;
		}
		/// <summary>
		/// adds the specific application item
		/// </summary>
		/// <param name="reportletInfo"></param>
		/// <param name="applicationName"></param>
		/// <param name="reportletName"></param>
		public int AddReportletItem (ReportletInfo reportletInfo, string entityName, string applicationName, string correlationName, string integrationMethodName, string reportletName)
		{
			// The caption must be built before the item is added, or CreateReportletCaption would
			// see the new item's own caption.
			string reportletCaption  = CreateReportletCaption (reportletInfo.Name);
			ReportConfig.ReportletItem reportletItem = new ReportConfig.ReportletItem (reportletInfo.Name, reportletCaption, reportletInfo.Description, entityName, applicationName, correlationName, integrationMethodName, reportletName);
			// Creates a NotAssigned assignment for every input parameter of the chosen integration
			// method.
			AddParameterInfos (ref reportletItem, reportletInfo.IntegrationMethodInfos, integrationMethodName);
			int position = reportLetList.Add (reportletItem);
			this.hasChanged = true;
			return position;
		}

		/// <summary>
		/// adds the specific composite reportlet item
		/// </summary>
		/// <param name="compositeReportletInfo"></param>
		/// <param name="integrationMethodInfo"></param>
		/// <param name="reportletName"></param>
		public int AddReportletItem (CompositeReportletInfo compositeReportletInfo, string correlationName, string integrationMethodName, string reportLetName)
		{
			ReportConfig.ReportletItem reportletItem = new ReportConfig.ReportletItem (compositeReportletInfo.Name, compositeReportletInfo.Description, compositeReportletInfo.EnvironmentEntityName, compositeReportletInfo.EnvironmentApplicationName, correlationName, integrationMethodName, reportLetName);
			AddParameterInfos (ref reportletItem, compositeReportletInfo.IntegrationMethodInfos, integrationMethodName);
			int position = reportLetList.Add (reportletItem);
			this.hasChanged = true;
			return position;
		}

		/// <summary>
		/// Only non-return parameters get an assignment, and names that already have one are
		/// skipped. Calling this again for the same method adds nothing new.
		/// </summary>
		private void AddParameterInfos (ref ReportConfig.ReportletItem reportletItem, IntegrationMethodInfos integrationMethodInfos, string integrationMethodName)
		{
			IntegrationMethodInfo integrationMethodInfo = integrationMethodInfos[integrationMethodName];
			foreach (IntegrationParameterInfo integrationParameterInfo in integrationMethodInfo.IntegrationParameterInfos)
			{
					
				if (integrationParameterInfo.IsRetval == false)
				{
					ReportConfig.ParameterAssignment parameterAssignment = reportletItem.GetParameterAssignment (integrationParameterInfo.Name);
					if (parameterAssignment == null)
					{
						ReportConfig.AssignmentType assignmentType = ReportConfig.AssignmentType.NotAssigned;
						// The last argument is the full type name of the IntegrationParameterInfo
						// object itself. The parameter's value type is passed just before it.
						reportletItem.AddParameterAssignment (integrationParameterInfo.Name, assignmentType, integrationMethodInfo.Name, integrationParameterInfo.TypeFullName, integrationParameterInfo.GetType().FullName);
					}
				}
			}
		}

		/// <summary>
		/// changes the Reportlets in the list
		/// </summary>
		/// <param name="reportletItem1"></param>
		/// <param name="reportletItem2"></param>
		public void ChangeReportletItem (int reportletItem1, int reportletItem2)
		{
			ReportConfig.ReportletItem help = (ReportConfig.ReportletItem) reportLetList[reportletItem1];
			reportLetList[reportletItem1] = reportLetList[reportletItem2];
			reportLetList[reportletItem2] = help;
			this.hasChanged = true;
			
		}

		/// <summary>
		/// removes the item in the list at the index position
		/// </summary>
		/// <param name="index"></param>
		public void RemoveReportletItem (int index)
		{
			reportLetList.RemoveAt(index); 
			this.hasChanged = true;
		}

		/// <summary>
		/// Checks whether reportlet caption exists already
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool ReportletCaptionExists(string caption) 
		{
			foreach (ReportletItem reportletItem in reportLetList)
			{
				if (reportletItem.ReportletCaptionLayout == caption)
				{					
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Change oldName - All ReportletItem.ParameterAssignments.Parameter.Name wich potentially not existst anymore in the list of Report Parameters with that name 
		/// </summary>
		/// <param name="paramName"></param>
		public void ChangeParameter (Parameter parameter, string oldName) 
		{
			foreach (ReportletItem reportlet in reportLetList)
			{
				foreach (ParameterAssignment paramAssignment in reportlet.ParameterAssignments)
				{
					if (paramAssignment.Parameter != null && paramAssignment.Parameter.Name == oldName)
					{
						paramAssignment.Parameter.Type = parameter.Type;
						paramAssignment.Parameter.Name = parameter.Name;
					
					}
				}
			}
		}

		/// <summary>
		/// The counter is appended to the starting caption, never to the last candidate. For
		/// example, if "Orders" and "Orders1" exist, the result is "Orders2". If "Orders" is free,
		/// it is returned unchanged.
		/// </summary>
		public string CreateReportletCaption(string startCaption)
		{
			string caption;
			int counter = 1;
			caption = startCaption;
			while (ReportletCaptionExists(caption))
			{
				caption = startCaption + counter;
				counter ++;
			}
			return caption;
		}

		/// <summary>
		/// Parses a member name such as "Int" or "String". Text that does not match a member throws
		/// from the enum converter.
		/// </summary>
		public ReportAisParameterType ConvertToReportAisParameterType (string reportAisParameter) 
		{
			ReportAisParameterType type = (ReportAisParameterType) TypeDescriptor.GetConverter (typeof(ReportAisParameterType)).ConvertFromString(reportAisParameter);
			return type;
		}


		/// <summary>
		/// The "g" format gives the member name, for example "DateTime". An undefined numeric value
		/// comes back as its digits.
		/// </summary>
		public string ConvertFromReportAisParameterType (ReportAisParameterType type) 
		{
			return Enum.Format(typeof(ReportAisParameterType), type, "g");
		}
		/// <summary>
		/// Accepts "Reportlet" or "CompositeReportlet". Any other text throws.
		/// </summary>
		public ReportletType ConvertToReportletType (string reportletType) 
		{
			ReportletType type = (ReportletType) TypeDescriptor.GetConverter (typeof(ReportletType)).ConvertFromString(reportletType);
			return type;
		}
		
		public AssignmentType ConvertToAssignmentType (string assignmentType) 
		{
			AssignmentType type = (AssignmentType) TypeDescriptor.GetConverter (typeof(AssignmentType)).ConvertFromString(assignmentType);
			return type;
		}


		/// <summary>
		/// Despite the method name, this formats a ReportAisParameterType. For example, Int gives
		/// "Int".
		/// </summary>
		public string ConvertToAssignmentType (ReportAisParameterType type) 
		{
			return Enum.Format(typeof(ReportAisParameterType), type, "g");
		}
		
		/// <summary>
		/// Returns true when the target type's full name maps to sourceType. Both the CLR type and
		/// its Ais wrapper map to the same member, so System.Int32 and AisInt both match Int. The
		/// target name must be one of the listed types.
		/// </summary>
		public bool ConvertParameter(ReportAisParameterType sourceType, string targetTypeFullName)
		{
			// The table is rebuilt on every call. Each key appears once, because Hashtable.Add
			// throws on a duplicate key.
			Hashtable nameHash = new Hashtable();
			nameHash.Add(typeof(AisDocument).FullName, ReportAisParameterType.AisDocument);
			nameHash.Add(typeof(AisDocumentCollection).FullName, ReportAisParameterType.AisDocumentCollection);
			nameHash.Add(typeof(Identity).FullName, ReportAisParameterType.Identity);
			nameHash.Add(typeof(byte[]).FullName, ReportAisParameterType.Binary);
			nameHash.Add(typeof(AisBinary).FullName, ReportAisParameterType.Binary);
			nameHash.Add(typeof(bool).FullName, ReportAisParameterType.Boolean);
			nameHash.Add(typeof(AisBoolean).FullName, ReportAisParameterType.Boolean);
			nameHash.Add(typeof(byte).FullName, ReportAisParameterType.Byte);
			nameHash.Add(typeof(AisByte).FullName, ReportAisParameterType.Byte);
			nameHash.Add(typeof(DateTime).FullName, ReportAisParameterType.DateTime);
			nameHash.Add(typeof(AisDateTime).FullName, ReportAisParameterType.DateTime);
			nameHash.Add(typeof(decimal).FullName, ReportAisParameterType.Decimal);
			nameHash.Add(typeof(AisDecimal).FullName, ReportAisParameterType.Decimal);
			nameHash.Add(typeof(double).FullName, ReportAisParameterType.Double);
			nameHash.Add(typeof(AisDouble).FullName, ReportAisParameterType.Double);
			nameHash.Add(typeof(Guid).FullName, ReportAisParameterType.Guid);
			nameHash.Add(typeof(AisGuid).FullName, ReportAisParameterType.Guid);
			nameHash.Add(typeof(int).FullName, ReportAisParameterType.Int);
			nameHash.Add(typeof(AisInt).FullName, ReportAisParameterType.Int);
			nameHash.Add(typeof(long).FullName, ReportAisParameterType.Long);
			nameHash.Add(typeof(AisLong).FullName, ReportAisParameterType.Long);
			nameHash.Add(typeof(short).FullName, ReportAisParameterType.Short);
			nameHash.Add(typeof(AisShort).FullName, ReportAisParameterType.Short);
			nameHash.Add(typeof(float).FullName, ReportAisParameterType.Single);
			nameHash.Add(typeof(AisSingle).FullName, ReportAisParameterType.Single);
			nameHash.Add(typeof(string).FullName, ReportAisParameterType.String);
			nameHash.Add(typeof(AisString).FullName, ReportAisParameterType.String);

			if(sourceType == (ReportAisParameterType) nameHash[targetTypeFullName])
				return true;

			return false;
		}


		/// <summary>
		/// Returns true when the source is the Ais wrapper type of the target CLR type. For
		/// example, source AisInt with target System.Int32 gives true. A target not in the table
		/// gives false.
		/// </summary>
		public bool ConvertParameter(string sourceTypeFullName, string targetTypeFullName)
		{
			Hashtable nameHash = new Hashtable();
			// This entry stores a Type, not a string. The comparison below calls ToString, and
			// Type.ToString gives the full name, so the entry still compares by name.
			nameHash.Add(typeof(byte[]).FullName, typeof(AisBinary));
			nameHash.Add(typeof(bool).FullName, typeof(AisBoolean).FullName);
			nameHash.Add(typeof(byte).FullName, typeof(AisByte).FullName);
			nameHash.Add(typeof(DateTime).FullName, typeof(AisDateTime).FullName);
			nameHash.Add(typeof(decimal).FullName, typeof(AisDecimal).FullName);
			nameHash.Add(typeof(double).FullName, typeof(AisDouble).FullName);
			nameHash.Add(typeof(Guid).FullName, typeof(AisGuid).FullName);
			nameHash.Add(typeof(int).FullName, typeof(AisInt).FullName);
			nameHash.Add(typeof(long).FullName, typeof(AisLong).FullName);
			nameHash.Add(typeof(short).FullName, typeof(AisShort).FullName);
			nameHash.Add(typeof(float).FullName, typeof(AisSingle).FullName);
			nameHash.Add(typeof(string).FullName, typeof(AisString).FullName);

			if(nameHash.ContainsKey(targetTypeFullName) && sourceTypeFullName.ToString() == nameHash[targetTypeFullName].ToString())
				return true;

			return false;
		}
		#region ReportParameter
		/// <summary>
		/// A report parameter with a name and a type. The type is stored as an enum but shown to
		/// XML and UI code as a name string.
		/// </summary>
		[Serializable()]
		public class Parameter: IComparer, ICloneable
		{
		
	
			#region Member variables

			/// <summary>
			/// Parameter parameter
			/// </summary>
			private string name;
		

			/// <summary>
			/// Parameter type
			/// </summary>
			private ReportAisParameterType type;
			
			/// <summary>
			/// Parameter tag
			/// </summary>
			[NonSerialized()]
			private object tag;

			#endregion

			/// <summary>
			/// XmlSerializer needs a parameterless constructor. The type is left at 0, which is
			/// AisDocument.
			/// </summary>
			public Parameter ()
			{
				this.name = string.Empty;
				this.tag = null;
			}

			public Parameter (string name, ReportAisParameterType type)
			{
				this.name = name;
				this.type = type;
				this.tag = null;
			}



			#region Public properties
			/// <summary>
			/// Parameter name
			/// </summary>
			public string Name {
				get {
					return name;
				}
				set {
					name = value;
				}
			}


			
			/// <summary>
			/// Paramater Type
			/// </summary>
			public string Type {
				// String view of the type, for example "Long". The setter throws on text that is
				// not a member name.
				get {
					return Enum.Format(typeof(ReportAisParameterType), type, "g");
				}
				set {
					type = (ReportAisParameterType) TypeDescriptor.GetConverter (typeof(ReportAisParameterType)).ConvertFromString(value);
				}
			}

			/// <summary>
			/// This property and Type write the same value. XmlSerializer emits both, and whichever
			/// is read last wins.
			/// </summary>
			public ReportAisParameterType ReportAisParameterType {
				get {
					return type;
				}
				set {
					type = value;
				}
			}

			[XmlIgnore()]	
			public object Tag {
				get {
					return tag;
				}
				set {
					tag = value;
				}
			}



			#endregion

			#region Public methods

			/// <summary>
			/// creates a string for the TreeView Node Creation, shows Name, Type
			/// </summary>
			/// <returns></returns>
			public override string ToString() 
			{
				//the resulting string should contain the parameter name and parameter type
				//the style should be according to the projected TreeView entry for the parameter list
				//e.g.   "paramName (paramType)"
				return 	name + " (" + Enum.Format(typeof(ReportAisParameterType), type, "g")+")";
			}

			/// <summary>
			/// compares two ReportParameters
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public int Compare (Object x, Object y)
			{
		
				//compare by name
				int compValue;
		
				// Both arguments must be Parameter instances or the cast throws. String.Compare is
				// culture-sensitive, and a null name sorts first.
				Parameter param1 = (Parameter) x;
				Parameter param2 = (Parameter) y;
		
				//compare by name
				compValue = String.Compare(param1.Name, param2.Name);
		
				return compValue;
			}

			/// <summary>
			/// Copies name and type only. The clone starts with a null Tag.
			/// </summary>
			public object Clone ()
			{
				ReportConfig.Parameter cloneParameter = new ReportConfig.Parameter();
				cloneParameter.name = this.name;
				cloneParameter.type = this.type;
	
				return cloneParameter;
			}


			#endregion
		}

		#endregion



	   
		
		#region ReportletItem
		/// <summary>
		/// The layout is kept in layoutAL, which is public and serialized. It is mirrored in two
		/// hashtables keyed by path and by external path. Those tables are not exposed, so after
		/// deserialization they are empty and are rebuilt on first lookup.
		/// </summary>
		[Serializable()]
		[XmlInclude(typeof(ReportConfig.ParameterAssignment))]
		[XmlInclude(typeof(ReportConfig.Layout))]

		public class ReportletItem: IComparer
		{
		
			#region public methods

			/// <summary>
			/// creates a string for the TreeView Node Creation, shows Name, Type
			/// </summary>
			/// <returns></returns>
			public override string ToString() 
			{
				// Both branches return the display name, so the reportlet type does not change the
				// tree text.
				if (reportletType == ReportletType.Reportlet)
				{
					return reportletDisplayName;
				}
				else
				{
					return reportletDisplayName;
				}
		
			}

			/// <summary>
			/// compares two ReportletItems
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public int Compare (Object x, Object y)
			{
		
				//compare by name
				int compValue;
		
				// Orders reportlets by integration method name. Both arguments must be
				// ReportletItem instances or the cast throws.
				ReportletItem param1 = (ReportletItem) x;
				ReportletItem param2 = (ReportletItem) y;
		
				//compare by name
				compValue = String.Compare(param1.IntegrationMethodName, param2.IntegrationMethodName);
		
				return compValue;
			}
			#endregion


			/// <summary>
			/// Used by XmlSerializer. All collections are created empty so later Add calls and
			/// lookups do not meet null.
			/// </summary>
			public ReportletItem ()
			{
				this.parameterAssignments = new ArrayList ();
				this.layoutHT = new Hashtable();
				this.layoutHTExternal = new Hashtable();
				this.layoutAL = new ArrayList();
		
			}
	
			/// <summary>
			/// Plain reportlet. The layout caption is passed separately so the caller can make it
			/// unique.
			/// </summary>
			public ReportletItem (string reportletCaption, string reportletCaptionLayout, string description, string entityName, string applicationName, string correlationName, string integrationMethodName, string reportletDisplayName)
			{
				this.reportletType = ReportletType.Reportlet;
				this.reportletCaption = reportletCaption;
				this.reportletCaptionLayout = reportletCaptionLayout;
				this.entityName = entityName;
				this.applicationName = applicationName;
				this.description = description;
				this.correlationName = correlationName;
				this.integrationMethodName = integrationMethodName;
				this.reportletDisplayName = reportletDisplayName; 
				this.parameterAssignments = new ArrayList ();
				this.layoutHT = new Hashtable();
				this.layoutHTExternal = new Hashtable();
				this.layoutAL = new ArrayList();
			}

			/// <summary>
			/// Composite reportlet. The layout caption is copied from the caption.
			/// </summary>
			public ReportletItem (string reportletCaption, string description, string entityName, string applicationName, string correlationName, string integrationMethodName, string reportletDisplayName)
			{
				this.reportletType = ReportletType.CompositeReportlet;
				this.reportletCaption = reportletCaption;
				this.reportletCaptionLayout = reportletCaption;
				this.entityName = entityName;
				this.applicationName = applicationName;
				this.description = description;
				this.correlationName = correlationName;
				this.integrationMethodName = integrationMethodName;
				this.reportletDisplayName = reportletDisplayName; 
				this.parameterAssignments = new ArrayList ();
				this.layoutHT = new Hashtable();
				this.layoutHTExternal = new Hashtable();
				this.layoutAL = new ArrayList();
			}

			#region class member

			/// <summary>
			/// Reportlet type
			/// </summary>
			private ReportletType reportletType;
		

			/// <summary>
			/// Reportlet caption in the UI
			/// </summary>
			private string reportletCaption;

			/// <summary>
			/// Reportlet caption in the Layout TreeView in the UI
			/// </summary>
			private string reportletCaptionLayout;
			
			/// <summary>
			/// Reflects to the Application Name property of the ReportletConfiguration
			/// </summary>
			private string applicationName;
		
			/// <summary>
			/// Reflects to the Entity Name property of the ReportletConfiguration
			/// </summary>
			private string entityName;
		
			/// <summary>
			/// COntains a list of ParameterAssignments
			/// </summary>
			private ArrayList parameterAssignments;
		

			/// <summary>
			/// Refelcts the CorrelationName property of the ReportletConfiguration
			/// </summary>
			private string correlationName;

			/// <summary>
			/// Refelcts the IntegrationMethodConfiguration Name property of the ReportletConfiguration
			/// </summary>
			private string integrationMethodName;
			



			/// <summary>
			/// Refelcts the ReportletConfiguration Name property of the ReportletConfiguration
			/// </summary>
			private string reportletDisplayName;
			
			/// <summary>
			/// Is the ReportletConfiguration Description property of the ReportletConfiguration
			/// </summary>
			private string description;
			
			/// <summary>
			/// containts the Layout items
			/// </summary>
			private Hashtable layoutHT;

			/// <summary>
			/// containts the External Layout items
			/// </summary>
			private Hashtable layoutHTExternal;
			
			/// <summary>
			/// containts the Layout items
			/// </summary>
			private ArrayList layoutAL;

			#endregion
		
			#region public properties			
			/// <summary>
			/// Parameter parameter
			/// </summary>
			public string Description {
				get {
					return description;
				}
				set {
					description = value;
				}
			}


			/// <summary>
			/// ParameterAssignments
			/// </summary>
			public ArrayList ParameterAssignments {
				get {
					return parameterAssignments;
				}
				set {
					parameterAssignments = value;
				}
			}
	
			/// <summary>
			/// IntegrationMethod of the underlying ReportletConfiguration
			/// </summary>
			public string IntegrationMethodName {
				get {
					return integrationMethodName;
				}
				set {
					integrationMethodName = value;
				}
			}

			/// <summary>
			/// ApplicationName name of the underlying ReportletConfiguration
			/// </summary>
			public string ApplicationName {
				get {
					return applicationName;
				}
				set {
					applicationName = value;
				}
			}
				
			/// <summary>
			/// EntityName of the underlying ReportletConfiguration
			/// </summary>
			public string EntityName {
				get {
					return entityName;
				}
				set {
					entityName = value;
				}
			}

			/// <summary>
			/// Contains the Reportletcaption which means the reportlet name 
			/// and the integration method name which is shown as a reportlet entry in the Parameter Assignment tab
			/// </summary>
			public string ReportletCaption {
				get {
					return reportletCaption;
				}
				set {
					reportletCaption = value;
				}
			}
		
			/// <summary>
			/// Reportletcaption for the Layout
			/// </summary>
			public string ReportletCaptionLayout {
				get {
					return reportletCaptionLayout;
				}
				set {
					reportletCaptionLayout = value;
				}
			}
		
			/// <summary>
			/// contains the reportlet type
			/// </summary>
			public ReportletType ReportletType {
				get {
					return reportletType;
				}
				set {
					reportletType = value;
				}
			}
	
			/// <summary>
			/// determines the Reportlet Correlation
			/// </summary>
			public string CorrelationName {
				get {
					return correlationName;
				}
				set {
					correlationName = value;
				}
			}
	
			/// <summary>
			/// determines the Reportlet Display name
			/// </summary>
			public string ReportletDisplayName {
				get {
					return reportletDisplayName;
				}
				set {
					reportletDisplayName = value;
				}
			}
	
			/// <summary>
			/// contains all Layout items
			/// </summary>
			public ArrayList LayoutAL {
				// Replacing this list leaves the hashtables holding the old items until they are
				// cleared and rebuilt.
				get {
					return layoutAL;
				}
				set {
					layoutAL = value;
				}
			}


			#endregion
	
			#region public methods
			/// <summary>
			/// translates the Layout from ArrayList to HashTable
			/// </summary>
			public void CopyFromALToHT()
			{
				// The table is cleared first, so a rebuild does not throw on keys already present.
				// Two layout items with the same Path still throw on Add.
				layoutHT.Clear();
				foreach(Layout layoutItem in layoutAL)
				{
					layoutHT.Add(layoutItem.Path, layoutItem);
				}
			}

			/// <summary>
			/// translates the Layout from ArrayList to HashTable
			/// </summary>
			public void CopyFromALToHTExternal()
			{
				// The same rule applies to PathExternal: duplicates in the list throw during the
				// rebuild.
				layoutHTExternal.Clear();
				foreach(Layout layoutItem in layoutAL)
				{
					layoutHTExternal.Add(layoutItem.PathExternal, layoutItem);
				}
			}


			/// <summary>
			/// adds a Layout item
			/// </summary>
			/// <param name="paramName"></param>
			/// <param name="assignmentType"></param>
			/// <param name="integrationInfoCaption"></param>
			/// <param name="integrationParameterInfoTypeName"></param>
			/// <param name="integrationParameterInfoAssemblyFullTypeName"></param>
			public void AddLayout(string pathName, string pathNameExternal, string pathTypeUnique, string displayName, string caption, int orderID, bool isChecked, string typeNameUnique)
			{
				Layout layoutItem = new Layout(pathName, pathNameExternal, pathTypeUnique, displayName, caption, orderID, isChecked, typeNameUnique);
				if (layoutHT.Count == 0 &&  layoutAL.Count != 0)
				{
					CopyFromALToHT();
				}
				if (layoutHTExternal.Count == 0 &&  layoutAL.Count != 0)
				{
					CopyFromALToHTExternal();
				}
				// A duplicate internal path is ignored without any error. The external path is not
				// checked first, so a new path with an existing external path throws when it is
				// added to layoutHTExternal.
				if (!layoutHT.ContainsKey(pathName))
				{
					// All three collections are filled together so they stay in step.
					layoutAL.Add(layoutItem);
					layoutHT.Add(pathName, layoutItem);
					layoutHTExternal.Add(pathNameExternal, layoutItem);
				}
			}

			/// <summary>
			/// gets the layout item for the specific path
			/// </summary>
			/// <param name="pathName"></param>
			/// <returns></returns>
			public Layout GetLayout(string pathName)
			{
				// Rebuilds only when the table is empty but the list is not, which is the state
				// after deserialization. Items added straight to LayoutAL while the table is
				// filled are not found.
				if (layoutHT.Count == 0 &&  layoutAL.Count != 0)
				{
					CopyFromALToHT();
				}
				if (layoutHT.ContainsKey(pathName))
				{
					return layoutHT[pathName] as Layout;					
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// gets the layout item for the specific path
			/// </summary>
			/// <param name="pathNameExternal"></param>
			/// <returns></returns>
			public Layout GetLayoutExternal(string pathNameExternal)
			{
				// Same lazy rebuild as GetLayout, keyed by the external path instead.
				if (layoutHTExternal.Count == 0 &&  layoutAL.Count != 0)
				{
					CopyFromALToHTExternal();
				}
				if (layoutHTExternal.ContainsKey(pathNameExternal))
				{
					return layoutHTExternal[pathNameExternal] as Layout;					
				}
				else
				{
					return null;
				}
			}


			/// <summary>
			/// clears the Layout list
			/// </summary>
			public void ClearLayout()
			{
				// All three collections are cleared so that no stale entries remain in the lookup
				// tables.
				layoutHT.Clear(); 
				layoutHTExternal.Clear(); 
				layoutAL.Clear();
			}

			/// <summary>
			/// Checks whether parameter assignment already exists
			/// </summary>
			/// <param name="paramName"></param>
			/// <returns></returns>
			public bool ExistsParameterAssignment (string paramName)
			{
				// Assignments are identified by report parameter name using an ordinal,
				// case-sensitive match.
				foreach (ParameterAssignment assignment in this.parameterAssignments)
				{
					if (assignment.ReportParameterName == paramName)
					{						
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Gets parameter assignment by name
			/// </summary>
			/// <param name="paramName"></param>
			/// <returns></returns>
			public ParameterAssignment GetParameterAssignment (string paramName)
			{
				foreach (ParameterAssignment assignment in this.parameterAssignments)
				{
					if (assignment.ReportParameterName == paramName)
					{						
						return assignment;
					}
				}
				return null;
			}
			
			/// <summary>
			/// adds a parameter assignment
			/// </summary>
			/// <param name="paramName"></param>
			/// <param name="assignmentType"></param>
			/// <param name="integrationInfoCaption"></param>
			/// <param name="integrationParameterInfoTypeName"></param>
			/// <param name="integrationParameterInfoAssemblyFullTypeName"></param>
			public void AddParameterAssignment (string paramName, AssignmentType assignmentType, string integrationInfoCaption, string integrationParameterInfoTypeName, string integrationParameterInfoAssemblyFullTypeName)
			{
				// An existing name is left untouched. A new assignment starts with an empty
				// correlation name and no constant or functoid value.
				if (ExistsParameterAssignment (paramName) == false)
				{
					ParameterAssignment parameterAssignment = new ParameterAssignment (assignmentType, paramName, "", integrationParameterInfoTypeName, integrationParameterInfoAssemblyFullTypeName);
						parameterAssignments.Add (parameterAssignment);
				}
			}

			/// <summary>
			/// exchanges the assignment with the same Report Parameter Name
			/// </summary>
			/// <param name="paramName"></param>
			public void ExchangeParameterAssignment (ParameterAssignment assignment)
			{
				// Every entry with the same name is replaced, not just the first. The assignment
				// is appended only if no entry matched.
				bool added = false;
				for (int i = 0; i < parameterAssignments.Count; i++)
				{
					if (((ParameterAssignment)parameterAssignments[i]).ReportParameterName == assignment.ReportParameterName)
					{						
						parameterAssignments[i] = assignment;
						added = true;
					}
				}
				if (added == false)
				{
					parameterAssignments.Add (assignment);
				}
			}
			#endregion 
		}
		#endregion


	   
		 
		#region ParameterAssignment

		/// <summary>
		/// Describes how one reportlet parameter is filled: from a report parameter, a constant, or
		/// a functoid. An optional correlation can also be applied.
		/// </summary>
		[Serializable()]
		public class ParameterAssignment: IComparer, ICloneable
		{
			#region Member variables

			/// <summary>
			/// AssignmentType
			/// </summary>
			private AssignmentType assignmentType;
		
			/// <summary>
			/// parameter name - only for information
			/// </summary>
			private string reportParameterName;

		
			/// <summary>
			/// type of the parameter - only for information
			/// </summary>
			private string type;

			/// <summary>
			/// assemblyfull name of the parameter type - only for information
			/// </summary>
			private string assemblyFullNameType;

			/// <summary>
			/// The correlation (Positive Filter) name 
			/// </summary>
			private string correlationName;

			/// <summary>
			/// signals, whether the correlation is inverted or not.
			/// </summary>
			private bool correlationInverted;
		

			/// <summary>
			/// value of the constant assignment 
			/// </summary>
			private string constantAssignment;

			/// <summary>
			/// value of the functoid assignment 
			/// </summary>
			private string functoidName;


			/// <summary>
			/// The parameter assigned to the ParameterAssignment 
			/// </summary>
			private Parameter parameter;

			#endregion

			/// <summary>
			/// Used by XmlSerializer and Clone. It leaves the type NotAssigned and all strings
			/// null.
			/// </summary>
			public ParameterAssignment ()
			{
				this.parameter = null; 	
				correlationInverted = false;
			}

			public ParameterAssignment (AssignmentType assignmentType, string reportParameterName, string correlationName, string type, string assemblyFullNameType)
			{
		
				this.reportParameterName = reportParameterName;
				this.correlationName = correlationName;
				this.type = type;
				this.assemblyFullNameType = assemblyFullNameType;
		
				correlationInverted = false;
			}

			/// <summary>
			/// The value is stored only for Constant (as the constant) or Functoid (as the functoid
			/// name). For other types it is discarded. ReportParameterName stays null.
			/// </summary>
			public ParameterAssignment (AssignmentType assignmentType, string assignmentParameter, string type, string assemblyFullNameType)
			{
		
				switch (assignmentType)
				{
					case AssignmentType.Constant :
						this.constantAssignment = assignmentParameter;
						break;
					case AssignmentType.Functoid :
						this.functoidName = assignmentParameter;
						break;
				}
		
				this.assignmentType = assignmentType;
				this.type = type;
				this.assemblyFullNameType = assemblyFullNameType;
		
				correlationInverted = false;
			}


			#region Public properties	
	

			public Parameter Parameter {				
				get { 
					return this.parameter;
				}
				set {
					this.parameter = value;
				}
			}
	
			/// <summary>
			/// parameter name - which is the parameter name in the report
			/// </summary>
			public  string ReportParameterName {
				get {
					return reportParameterName;
				}
				set {
					reportParameterName = value;
				}
			}

			/// <summary>
			/// Name of the correlation, is filled by UI
			/// </summary>
			public string CorrelationName {
				get {
					return correlationName;
				}
				set {
					correlationName = value;
				}
			}

			/// <summary>
			/// holds the assignment type value 
			/// </summary>
			public AssignmentType AssignmentType {
				get {
					return assignmentType;
				}
				set {
					assignmentType = value;
				}
			}
	
			/// <summary>
			/// holds the assignment type value 
			/// </summary>
			public string AssignmentTypeDisplay {
				get {
					return Enum.Format(typeof(AssignmentType), assignmentType, "g"); 
				}
				// The setter throws on text that is not an AssignmentType member name.
				set {
					this.assignmentType = (AssignmentType) TypeDescriptor.GetConverter (typeof(AssignmentType)).ConvertFromString(value);
				}
			}
	


	
			/// <summary>
			/// constant assignment value - hold the value of  ConstantAssignemnt
			/// </summary>
			public string ConstantAssignment {
				get {
					return constantAssignment;
				}
				set {
					constantAssignment = value;
				}
			}
			
			/// <summary>
			/// Functoid Name - hold the name of the applied functoid
			/// </summary>
			public string FunctoidName {
				get {
					return functoidName;
				}
				set {
					functoidName = value;
				}
			}		
	
			/// <summary>
			/// type of the parameter
			/// </summary>
			public string Type {
				get {
					return this.type;
				}
				set {
					this.type = value;
				}
			}

			/// <summary>
			/// assemblyfull name of the parameter type
			/// </summary>
			public string AssemblyFullNameType {
				get {
					return this.assemblyFullNameType;
				}
				set {
					this.assemblyFullNameType = value;
				}
			}


			public bool CorrelationInverted {
				get {
					return correlationInverted;
				}
				set {
					correlationInverted = value;
				}
			}

			#endregion

			#region public methods

			/// <summary>
			/// compares two ParameterAssignements
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public int Compare (Object x, Object y)
			{
		
				//compare by name
				int compValue;
		
				// Both arguments must be ParameterAssignment instances. Ordering is by report
				// parameter name, with a culture-sensitive comparison.
				ParameterAssignment param1 = (ParameterAssignment) x;
				ParameterAssignment param2 = (ParameterAssignment) y;
		
				//compare by name
				compValue = String.Compare(param1.reportParameterName, param2.reportParameterName);
		
				return compValue;
			}
			
			/// <summary>
			/// The referenced Parameter is cloned, not shared. CorrelationName and
			/// CorrelationInverted are not copied, so the clone has null and false.
			/// </summary>
			public object Clone ()
			{
				ParameterAssignment cloneParameterAssignment = new ParameterAssignment();
				cloneParameterAssignment.assemblyFullNameType = this.assemblyFullNameType;
				cloneParameterAssignment.assignmentType = this.assignmentType;
				cloneParameterAssignment.constantAssignment = this.constantAssignment;
				cloneParameterAssignment.functoidName = this.functoidName;
				if (this.parameter != null)
				{
					cloneParameterAssignment.parameter = (Parameter) this.parameter.Clone();
				}
				cloneParameterAssignment.reportParameterName = this.reportParameterName;
				cloneParameterAssignment.type = this.type;
				return cloneParameterAssignment;
			}
		
			#endregion
		}
		#endregion


	   
		 
		#region Layout

		/// <summary>
		/// One field in a reportlet's layout tree. Path and PathExternal serve as lookup keys in
		/// ReportletItem.
		/// </summary>
		[Serializable()]
		public class Layout
		{
			#region Member variables

			/// <summary>
			/// path of the TreeView element
			/// </summary>
			private string path;
		
			/// <summary>
			/// path of the TreeView element
			/// </summary>
			private string pathExternal;
		
			/// <summary>
			///  path + name of the TreeView element with unieque type 
			/// </summary>
			private string pathTypeUnique;

			/// <summary>
			/// path + name of the TreeView element with unieque type 
			/// </summary>
			private string caption;
		
			/// <summary>
			/// name
			/// </summary>
			private string name;
		

			/// <summary>
			/// type of the parameter - only for information
			/// </summary>
			private string typeName;

			/// <summary>
			/// orderId in the list
			/// </summary>
			private int orderID;
		

			/// <summary>
			/// Element wich was chackecd in the UI
			/// </summary>
			private bool isChecked;

			#endregion

			public Layout ()
			{
			}

			/// <summary>
			/// The fourth argument is caption and the fifth is name. AddLayout passes its
			/// displayName into caption and its caption into name.
			/// </summary>
			public Layout (string path, string pathExternal, string pathTypeUnique, string caption, string name, int orderID, bool isChecked, string typeName)
			{
		
				this.path = path;
				this.pathExternal = pathExternal;
				this.pathTypeUnique = pathTypeUnique;
				this.caption = caption;
				this.name = name;
				this.orderID = orderID;
				this.isChecked = isChecked;
				this.typeName = typeName;
			}


			#region Public properties	
	
			/// <summary>
			/// path of the TreeView element
			/// </summary>
			public string Path {
				get {
					return path;
				}
				set {
					path = value;
				}
			}

			/// <summary>
			/// path of the TreeView element
			/// </summary>
			public string PathExternal {
				get {
					return pathExternal;
				}
				set {
					pathExternal = value;
				}
			}

			/// <summary>
			///  path of the TreeView element with unieque type 
			/// </summary>
			public string PathTypeUnique {
				get {
					return pathTypeUnique;
				}
				set {
					pathTypeUnique = value;
				}
			}


			/// <summary>
			/// contains the Checked information
			/// </summary>
			public  bool IsChecked {
				get {
					return isChecked;
				}
				set {
					isChecked = value;
				}
			}

			/// <summary>
			///  path of the TreeView element with unieque type 
			/// </summary>
			public string Caption {
				get {
					return caption;
				}
				set {
					caption = value;
				}
			}

			/// <summary>
			/// parameter name - which is the parameter name in the report
			/// </summary>
			public  string Name {
				get {
					return name;
				}
				set {
					name = value;
				}
			}


			/// <summary>
			/// type of the parameter
			/// </summary>
			public string TypeName {
				get {
					return this.typeName;
				}
				set {
					this.typeName = value;
				}
			}

	
			/// <summary>
			/// OrderID of the parameter 
			/// </summary>
			public int OrderID {
				get {
					return orderID;
				}
				set {
					orderID = value;
				}
			}
		
			#endregion
		}
		#endregion
	}	
}
