/*
 * Three class-only attributes that each tag a class with a component id string;
 * DocumentFilterAttribute also names a collection property. By the default AttributeUsage
 * settings, each can appear at most once per class and is inherited by subclasses.
 */
using System;

namespace LANSANIA.Transformation {
  [AttributeUsage(AttributeTargets.Class)]
  public class CodeBlockAttribute : Attribute {
    public CodeBlockAttribute(string componentId) { ComponentId = componentId; }
    public string ComponentId;
  }

  [AttributeUsage(AttributeTargets.Class)]
  public class ExpressionFilter : Attribute {
    public ExpressionFilter(string componentId) { ComponentId = componentId; }
    public string ComponentId;
  }

  [AttributeUsage(AttributeTargets.Class)]
  public class DocumentFilterAttribute : Attribute {
    public DocumentFilterAttribute(string componentId, string collectionProperty) {
      this.ComponentId = componentId;
      this.CollectionProperty = collectionProperty;
    }
    public string ComponentId;
    public string CollectionProperty;
  }
}
