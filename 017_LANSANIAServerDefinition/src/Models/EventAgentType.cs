/*
 * Serializable event agent kinds; None is 0 and so the default.
 */
using System;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public enum EventAgentType
  {
    None,
    Active,
    Passive
  }
}
