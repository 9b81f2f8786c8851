namespace CrazyMinnow.SALSA.PlayMaker
{
	/// <summary>
	/// Shared Name/Index choice of the custom shape actions: which of shapeName and shapeIndex is read.
	/// </summary>
	public class RandomEyes3dNameIndex
	{
		public enum Shape { Name, Index }
	}
}
