namespace CrazyMinnow.SALSA.PlayMaker
{
	/// <summary>
	/// One shape of a RandomEyes3dExpression: its index into shapeNames, with its blend speed and
	/// range of motion.
	/// </summary>
	[System.Serializable]
	public class RandomEyes3dExpressionShape
	{
		public int shapeIndex;
		public float blendSpeed = 5f;
		public float rangeOfMotion = 100f;
	}
}
