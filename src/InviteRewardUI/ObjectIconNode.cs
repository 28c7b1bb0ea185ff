/*
 * Binds the ObjectIconNode item of the InviteRewardUI package, a GLabel subclass, to a type
 * controller and three child parts. ConstructFromXML reads controller 0 and children 2 through 4
 * by position, leaving children 0 and 1 unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace InviteRewardUI
{
    public class ObjectIconNode : GLabel
    {
        public Controller type;
        public GComponent starNode;
        public GLabel levelNode;
        public GComponent foremanNode;

        public const string URL = "ui://8cprkakxii4m7";

        public ObjectIconNode()
        {
        }

        public static ObjectIconNode CreateInstance()
        {
            return (ObjectIconNode)UIPackage.CreateObject("InviteRewardUI", "ObjectIconNode");
        }
        
        override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Positions must match the package layout; a different object type at index 3 makes
            // the GLabel cast throw.
            type = GetControllerAt(0);
            starNode = (GComponent)GetChildAt(2);
            levelNode = (GLabel)GetChildAt(3);
            foremanNode = (GComponent)GetChildAt(4);
        }
    }
}
