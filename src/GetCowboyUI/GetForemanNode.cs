/*
 * Binds the GetForemanNode component of the GetCowboyUI package to typed fields: a status
 * controller, the foreman icon and graph, star, level and name parts, and the ok, share and
 * confirm controls. CreateInstance builds it from the package. ConstructFromXML maps controller 0
 * and children 0 through 10 by position, so the field order mirrors the package layout.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace GetCowboyUI
{
    public class GetForemanNode : GComponent
    {
        public Controller status;
        public GImage Bg;
        public GComponent heroInfoNode;
        public GLoader cowboyIcon;
        public GComponent starNode;
        public GButton okBtn;
        public GLoader promotedIcon;
        public GLabel levelNode;
        public GTextField cowboyNameLabel;
        public GButton shareBtn;
        public GComponent confirmNode;
        public GGraph cowboyGraph;

        public const string URL = "ui://j33aw5gjxhde0";

        public GetForemanNode()
        {
        }

        public static GetForemanNode CreateInstance()
        {
            return (GetForemanNode)UIPackage.CreateObject("GetCowboyUI", "GetForemanNode");
        }
        
        override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // status is controller 0. Children 0 to 10 follow in order, and each explicit cast
            // throws if the layout puts another type at that index.
            status = GetControllerAt(0);
            Bg = (GImage)GetChildAt(0);
            // heroInfoNode, starNode and confirmNode are kept as plain GComponent, so callers
            // reach their contents through the GComponent API.
            heroInfoNode = (GComponent)GetChildAt(1);
            cowboyIcon = (GLoader)GetChildAt(2);
            starNode = (GComponent)GetChildAt(3);
            okBtn = (GButton)GetChildAt(4);
            promotedIcon = (GLoader)GetChildAt(5);
            levelNode = (GLabel)GetChildAt(6);
            cowboyNameLabel = (GTextField)GetChildAt(7);
            shareBtn = (GButton)GetChildAt(8);
            confirmNode = (GComponent)GetChildAt(9);
            cowboyGraph = (GGraph)GetChildAt(10);
        }
    }
}
