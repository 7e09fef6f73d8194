/*
 * Holds style resource IDs, with missing-documentation warnings silenced.
 */
#pragma warning disable 1591

namespace G3InboundAPP.Droid
{
	public  partial class Resource
	{
		public partial class Style
		{
			static Style()
			{
				// Runs once, before Style is first used, so ID values are updated first.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
