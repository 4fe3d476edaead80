using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
    /// <summary>
    /// List item for an existing transformation; ToString gives its DisplayName so a list control
    /// shows that text.
    /// </summary>
    public class TransformationItem
    {
        private TransformationInfo transformationInfo;
        public TransformationItem(TransformationInfo transformationInfo) {
            this.transformationInfo = transformationInfo;
        }

        public override string ToString()
        {
            return transformationInfo.DisplayName;
        }
        public TransformationInfo TransformationInfo
        {
            get { return transformationInfo; }
            set { transformationInfo = value; }
        }
    }
}
