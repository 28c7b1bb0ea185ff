// Stand-in for FairyGUI.Window: a component shown on the root with a content pane, which the close
// button of the pane's frame hides. The first show calls OnInit; each show plays DoShowAnimation
// (which calls OnShown), each hide plays DoHideAnimation (which hides at once); OnHide runs when it
// leaves the stage.
namespace FairyGUI
{
	public class Window : GComponent
	{
		GComponent _contentPane;
		bool _inited;

		public bool modal;

		public Window()
		{
			name = GetType().Name;
		}

		public GComponent contentPane
		{
			get { return _contentPane; }
			set
			{
				if (_contentPane == value)
					return;
				if (_contentPane != null)
					RemoveChild(_contentPane);
				_contentPane = value;
				if (_contentPane != null)
				{
					AddChild(_contentPane);
					SetSize(_contentPane.width, _contentPane.height);
					var frame = _contentPane.GetChild("frame") as GComponent;
					var closeButton = frame == null ? null : frame.GetChild("closeButton");
					if (closeButton != null)
						closeButton.onClick.Add(Hide);
				}
			}
		}

		public bool isShowing
		{
			get { return parent != null; }
		}

		public void Show()
		{
			GRoot.inst.ShowWindow(this);
		}

		public void Hide()
		{
			if (isShowing)
				DoHideAnimation();
		}

		public void HideImmediately()
		{
			root.HideWindowImmediately(this);
		}

		public void BringToFront()
		{
			root.BringToFront(this);
		}

		public void Init()
		{
			if (_inited)
				return;
			_inited = true;
			OnInit();
		}

		protected virtual void OnInit()
		{
		}

		protected virtual void OnShown()
		{
		}

		protected virtual void OnHide()
		{
		}

		protected virtual void DoShowAnimation()
		{
			OnShown();
		}

		protected virtual void DoHideAnimation()
		{
			HideImmediately();
		}

		internal override void AddedToStage()
		{
			base.AddedToStage();
			Init();
			if (isShowing)
				DoShowAnimation();
		}

		internal override void RemovedFromStage()
		{
			base.RemovedFromStage();
			OnHide();
		}

		public override void Dispose()
		{
			if (isShowing)
				HideImmediately();
			base.Dispose();
		}
	}
}
