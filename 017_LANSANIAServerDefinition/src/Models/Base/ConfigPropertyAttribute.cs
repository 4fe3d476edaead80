/*
 * Property attribute carrying one Permanent flag, which is set through either constructor or the
 * property setter.
 */
using System;

namespace LANSANIA.Server.Definition.Models.Base
{
  [AttributeUsage( AttributeTargets.Property, Inherited = false, AllowMultiple = false )]
  public class ConfigPropertyAttribute : System.Attribute
  {
    private bool permanent;
    /// <summary>
    /// Without an argument, Permanent starts as true.
    /// </summary>
    public ConfigPropertyAttribute() : this( true )
    {
    }

    public ConfigPropertyAttribute( bool permanent ) : base()
    {
      this.permanent = permanent;
    }

    public bool Permanent
    {
      get { return permanent; }
      set { permanent = value; }
    }
  }
}
