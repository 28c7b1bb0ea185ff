/*
 * Builds one name cell of the EmailUI package: CreateInstance asks the package for it, and
 * construction from its XML links the child named nameText as the text field.
 */
namespace EmailUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    /// <summary>
    /// One name in the thanks mail's list.
    /// </summary>
    public class NameNode : GComponent
    {
        public GTextField nameText;
        public const string URL = "ui://4okvlew2la231p";

        public static NameNode CreateInstance()
        {
            return (NameNode) UIPackage.CreateObject("EmailUI", "NameNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.nameText = (GTextField) base.GetChild("nameText");
        }
    }
}
