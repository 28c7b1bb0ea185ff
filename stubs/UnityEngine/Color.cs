// Stand-in for UnityEngine.Color: an RGBA colour with components from 0 to 1.
namespace UnityEngine
{
	/// <summary>
	/// ToString trims zeros, giving RGBA(1, 1, 1, 1) for white, where Unity prints three decimals.
	/// </summary>
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }

		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

		public override string ToString() { return string.Format("RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}
}
