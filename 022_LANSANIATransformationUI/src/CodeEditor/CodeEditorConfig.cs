/*
 * Gives the code editor everything it needs: the code to edit, a generated default, the title,
 * icon, side panels, menu options and a compile check. The two constructors choose the mode,
 * either a component's transformation or a component property's filter criteria. Each constructor
 * generates default code through CodeFactory. Editing then starts from the stored code block if
 * one exists, and from that default otherwise. CodeEditor reads Code back after the dialog closes.
 * ValidateCode compiles a given text against the context's references and the component's
 * extracted properties, and returns the compiler errors.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;

using LANSANIA.Controls.CodeEditor;
using LANSANIA.Controls.CodeEditor.Configuration;

using LANSANIA.Transformation.UI;
using LANSANIA.Transformation.UI.CodeEditor.Controls;
using LANSANIA.Transformation.UI.Controls;
using LANSANIA.Transformation.UI.Data;

using LANSANIA.Transformation.CodeGen;
using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation.UI.CodeEditor
{
    internal class CodeEditorConfig : ICodeEditorConfiguration
	{
		#region Fields...

		/// <summary>
		/// An empty ID skips all loading in both constructors, leaving _code null and _defaultCode
		/// "".
		/// </summary>
		private string _componentID;
		private DesignerControlContext _context;
		private Stream _codeEditorIconStream = null;

		/// <summary>
		/// The current editor text; the editor writes it through the Code setter and CodeEditor
		/// reads it after the dialog.
		/// </summary>
		private string _code;
        private string _defaultCode = "";

		private Icon _icon;

		// Transformation
		private bool _forTransformation;
		// LogicalCondition-Filter
		private string _property;

		private string _title;

        #endregion

		#region Constructors and Destructor...

        public CodeEditorConfig(string componentID, DesignerControlContext context, string caption)
		{
			_context = context;
			_componentID = componentID;
			_forTransformation = true;
			_title = caption;

            // Only this constructor sets _icon; the filter-criteria constructor leaves Icon
            // returning null. The resource stream is disposed once the Icon has been built from
            // it.
            using (Stream sr = Assembly.GetExecutingAssembly().GetManifestResourceStream("LANSANIA.Transformation.UI.Resources.Icons.Transformation.ico"))
            {
			    _icon = new Icon(sr);
            }

			if (_componentID != "")
			{
				// The default is generated in both branches, so DefaultCode is available even when
				// a stored block takes precedence for _code.
				if (_context.CodeBlockState.HasCodeBlock(_componentID))
				{
					this._defaultCode = GetGeneratedCode(componentID);
					_code = context.CodeBlockState[componentID];
				}
				else
				{
					this._defaultCode = GetGeneratedCode(componentID);
					_code = this._defaultCode;
				}
			}
		}

        /// <summary>
        /// Creates a CodeEditorConfig instance used for 
        /// a logicalcondition-Filter criteria.
        /// </summary>
        /// <param name="componentID"></param>
        /// <param name="property"></param>
        /// <param name="context"></param>
        public CodeEditorConfig(string componentID, string property, DesignerControlContext context, string caption)
		{
			_context = context;
			_componentID = componentID;
			_forTransformation = false;
			_property = property;
			_title = caption;

			if (_componentID != "")
			{
				// Same rule as the transformation constructor, but the stored block and the
				// generated default are both keyed by component and property.
				if (_context.CodeBlockState.HasCodeBlock(_componentID, property))
				{
                    this._defaultCode = 
                        GetGeneratedCode(_componentID, property);
                    _code = context.CodeBlockState[_componentID, property];
				}
				else
				{
                    this._defaultCode = 
                        GetGeneratedCode(_componentID, property);
                    _code = this._defaultCode;
				}
			}
		}
		#endregion

		#region ICodeEditorConfiguration Members
		#region Properties
		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				_code = value;
			}
		}

		public CodeLanguages CodeLanguage
		{
			get
			{
				// Fixed to C#; it does not follow _context.TransformationLanguage, which
				// generation and compilation below use.
				return CodeLanguages.CS;
			}
		}
		public EditorControlItem[] Controls
		{
			get
			{
				// Every read builds new panel controls: a functoid toolbox for the context and
				// property information for this component.
				EditorControlItem functoids = new EditorControlItem("Functoids");
				functoids.Control = new LANSANIA.Transformation.UI.CodeEditor.Controls.FunctoidToolBox(_context);

				EditorControlItem propInfo = new EditorControlItem("Property");
				propInfo.Control = new PropertyInformation(_componentID, _context);

				return new EditorControlItem[] { functoids, propInfo };
			}
		}
		public string DefaultCode
		{
			get
			{
                return this._defaultCode;
			}
		}
		public Icon Icon
		{
			get
			{
				return _icon;
			}
		}

		public MenuItems OptionalItems
		{
			get
			{
				return MenuItems.Help | MenuItems.SetTo | MenuItems.WhiteSpace |
					MenuItems.WrapAndIndent | MenuItems.XmlEscape;
			}
		}
		
		public string Title
		{
			get
			{
				return _title;
			}
		}
		#endregion

		#region Public Methods
		public System.CodeDom.Compiler.CompilerErrorCollection ValidateCode(
			string Code)
		{
			// The custom references are copied into an array because the compiler call takes
			// string[].
			string[] refs = new string[_context.CustomReferences.Count];
			
            _context.CustomReferences.CopyTo(refs, 0);
			CodeFactory factory = CodeFactory.Current;
			CompilerResults r;
			// The compiled block is bound to the component's target and source properties, found
			// by ID in the forward diagram.
			IMappingComponent owner = _context.ForwardDiagram.
				MappingContainer.FindComponent(_componentID);

			TransformationProperty targetInfo;
			TransformationProperty[] sourceInfo;

			owner.ExtractProperties(out targetInfo, out sourceInfo);
			
			// The Code argument is compiled, not the stored _code, so the editor can check text
			// before committing it.
			r = factory.CompileCodeBlock(Code, 
				_context.TransformationLanguage, 
				refs, _context.ReferencedAssemblies, 
				targetInfo, sourceInfo, _componentID);
			return r.Errors;
		}
        #endregion
        #endregion

        #region Private Methods
        private string GetGeneratedCode(string componentId)
        {
            IMappingComponent comp = _context.ForwardDiagram.
                MappingContainer.FindComponent(componentId);
            TransformationProperty targetInfo;
            TransformationProperty[] sourceInfo;
            comp.ExtractProperties(out targetInfo, out sourceInfo);
            CodeCompileUnit compileUnit;
            // For a single target, the skeleton is built from the target and all sources; for a
            // collection target, it is built from the target alone.
            if (!targetInfo.IsCollection)
            {
                compileUnit =
                    CodeFactory.Current.CreateCustomPropertyTransformation(targetInfo, sourceInfo, componentId);
            }
            else
            {
                compileUnit =
                    CodeFactory.Current.CreateCustomCollectionTransformation(componentId, targetInfo);
            }

            return CodeFactory.Current.
                GenerateCodeFromUnit(compileUnit, this._context.TransformationLanguage);
        }

        private string GetGeneratedCode(
            string componentId, string property)
        {
            // The filter skeleton needs only the component ID and the property name, not the
            // extracted properties.
            CodeCompileUnit compileUnit = CodeFactory.Current.CreateCustomFilterCriteria(componentId, property);
            return CodeFactory.Current.GenerateCodeFromUnit(compileUnit, this._context.TransformationLanguage);
        }
        #endregion
    }
}
