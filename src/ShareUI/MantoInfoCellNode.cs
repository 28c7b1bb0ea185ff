/*
 * Binds the MantoInfoCellNode component of the ShareUI package to typed fields. These are a
 * controller for whether an alliance exists, a ground image, two building loaders and a list.
 * ConstructFromXML reads controller 0 and children 3 through 6 by position, leaving children 0 to
 * 2 unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ShareUI
{
    public class MantoInfoCellNode : GComponent
    {
        public Controller hasAlliance;
        public GImage ground;
        public GLoader teamBuildingLoader;
        public GLoader depotBuildingLoader;
        public GList mantoList;

        public const string URL = "ui://1n3opahkq1wb7";

        public MantoInfoCellNode()
        {
        }

        public static MantoInfoCellNode CreateInstance()
        {
            return (MantoInfoCellNode)UIPackage.CreateObject("ShareUI", "MantoInfoCellNode");
        }
        
        override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Indices follow the package layout, so reordering children there breaks these casts.
            hasAlliance = GetControllerAt(0);
            ground = (GImage)GetChildAt(3);
            teamBuildingLoader = (GLoader)GetChildAt(4);
            depotBuildingLoader = (GLoader)GetChildAt(5);
            mantoList = (GList)GetChildAt(6);
        }
    }
}
