/*
 * A serializable pair of public fields: a reference string and the text of a code block.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Transformation.Data {

  [Serializable]
  public class TransformationCodeBlock {
    public TransformationCodeBlock() { }
    public string Ref;
    public string CodeBlock;
  }
}
