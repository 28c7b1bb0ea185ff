using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;

namespace ForemanUI
{
	/// <summary>
	/// A manto's foreman panel (ForemanWindow): the foreman working there and the hire button.
	/// </summary>
	public class ForemanNode : GComponent
	{
		public ForemanCurrentNode currentNode;
		public GButton hireButton;
		public const string URL = "ui://f0rmnui1frmnd0";

		private MantoData _mantoData;

		public MantoData MantoData
		{
			get { return _mantoData; }
			set
			{
				_mantoData = value;
				currentNode.foremanData = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(_mantoData.id);
			}
		}

		/// <summary>
		/// The player's foremen that could be set here: those working on no manto.
		/// </summary>
		public List<ForemanData> getForemanDatas()
		{
			return DataHandler<ForemanDataHandler>.Instance.GetFreeForemans();
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			currentNode = (ForemanCurrentNode)GetChildAt(0);
			hireButton = (GButton)GetChildAt(1);
		}
	}
}
