/*
 * On entering its state, the action applies a multi-shape expression to a directly referenced
 * RandomEyes3D: for each entry in shapes it looks up the shape's name in shapeNames, sets that
 * custom shape's blend speed and range of motion, then calls SetCustomShapeOverride with the
 * shared duration.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Build complex, multi-shape, RandomEyes3D facial expressions")]
    public class RandomEyes3dExpression : FsmStateAction
    {
        [RequiredField]        
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        [CheckForComponent(typeof(RandomEyes3D))]
        public RandomEyes3D randomEyes3D;
        public float duration = 1.5f;
        public int shapeCount = 0;
        public RandomEyes3dExpressionShape[] shapes;
        public string[] shapeNames;

        public override void Reset()
        {
            randomEyes3D = null;
            duration = 1.5f;
            shapeCount = 0;
            shapes = null;
            shapeNames = null;
        }

        public override void OnEnter()
        {
            DoAction();
            Finish();
        }

        private void DoAction()
        {
            if (randomEyes3D && shapes != null && shapes.Length > 0)
            {
                for (int i = 0; i < shapes.Length; i++)
                {
                    // Each shapeIndex must be a valid index into shapeNames; for example
                    // shapeIndex 2 targets the shape named shapeNames[2].
                    randomEyes3D.SetCustomShapeBlendSpeed(shapeNames[shapes[i].shapeIndex], shapes[i].blendSpeed);
                    randomEyes3D.SetCustomShapeRangeOfMotion(shapeNames[shapes[i].shapeIndex], shapes[i].rangeOfMotion);
                    randomEyes3D.SetCustomShapeOverride(shapeNames[shapes[i].shapeIndex], duration);
                }
            }
        }
    }
}
