/*
 * Feeds the code editor what it needs to edit one correlation's expression: language, title, code,
 * menu items, icon and a functoid toolbox. A single CodeFactory both generates the default
 * template and compiles code for validation. Callers read Code back after the editor closes.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using LANSANIA.Controls.CodeEditor;
using LANSANIA.Controls.CodeEditor.Configuration;

namespace LANSANIA.Server.Extension.Correlation.UI.ExpressionBased
{
	/// <summary>
	/// Supplies the code editor with an expression-based correlation's code: the default code is the
	/// correlation expression template, validation compiles through CodeFactory, and the functoid toolbox is docked.
	/// </summary>
	internal class CodeEditorConfiguration : ICodeEditorConfiguration
	{
		private Correlation correlation;
		private CodeFactory codeFactory;
		private CodeLanguages codeLanguage;
		private string code;
		private string title;

		public CodeEditorConfiguration(Correlation correlation, CodeLanguages codeLanguage, string code, string title)
		{
			this.correlation = correlation;
			this.codeFactory = new CodeFactory();
			this.codeLanguage = codeLanguage;
			this.title = title;
			// A null or empty code is replaced by the generated template, so the editor never
			// opens blank.
			this.code = (code == null || code.Length == 0) ? DefaultCode : code;
		}

		public CodeFactory CodeFactory
		{
			get { return codeFactory; }
		}

		public CodeLanguages CodeLanguage
		{
			get { return codeLanguage; }
		}

		public string Title
		{
			get { return title; }
		}

		public string Code
		{
			get { return code; }
			set { code = value; }
		}

		public string DefaultCode
		{
			// Generated again on every read from the correlation's template, in the configured
			// language.
			get { return codeFactory.GenerateCodeFromUnit(codeFactory.GetCorrelationExpressionTemplate(correlation), codeLanguage, true); }
		}

		public MenuItems OptionalItems
		{
			get { return MenuItems.Reset | MenuItems.Validate | MenuItems.Print | MenuItems.Exit; }
		}

		public CompilerErrorCollection ValidateCode(string Code)
		{
			// Compiles only the given block, with null for the last two arguments. The parameter
			// hides the Code property, so the text passed in is validated, not the stored field.
			return codeFactory.CompileCodeBlock(new string[] { Code }, codeLanguage, null, null);
		}

		public EditorControlItem[] Controls
		{
			get
			{
				EditorControlItem functoids = new EditorControlItem("Functoids");
				// A new toolbox is built on every read, bound to the correlation's parent and to
				// this configuration.
				functoids.Control = new FunctoidToolBox(correlation.Parent, this);
				return new EditorControlItem[] { functoids };
			}
		}

		public Icon Icon
		{
			get { return LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon(); }
		}
	}
}
