/*
 * Marker attribute for properties, allowed once per property and not inherited.
 */
using System;

namespace LANSANIA.Server.Definition.Models.Base
{
  [AttributeUsage( AttributeTargets.Property, Inherited = false, AllowMultiple = false )]
  public class ConfigExcludeAttribute : System.Attribute
  {
    public ConfigExcludeAttribute() : base()
    {
    }
  }
}
