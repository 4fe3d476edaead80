/*
 * Setting origins; Reflection and GUI reuse the values of Component and Extern.
 */
using System;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public enum SettingSource
  {
    Unknown,
    Component,
    Extern,
    Reflection = Component,
    GUI = Extern
  }
}
