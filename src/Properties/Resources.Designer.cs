namespace KeyEvent.Properties
{
	/// <summary>
	/// The bitmaps of Resources.resx, as the resource designer gives them.
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("KeyEvent.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Drawing.Bitmap KeyEvent
		{
			get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("KeyEvent"))); }
		}

		internal static global::System.Drawing.Bitmap DorneNia2k16
		{
			get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DorneNia2k16"))); }
		}
	}
}
