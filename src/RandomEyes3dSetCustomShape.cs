/*
 * On entering its state, the action gathers the RandomEyes3D components on the target GameObject
 * and sets the current custom shape, chosen either by name or by index according to shape. A
 * single component is always set; with several, only those marked useCustomShapesOnly are, the
 * reverse of the eye setters, so instances driving the eyes are untouched. The action finishes in
 * the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes3D current custom shape (disables all non-override shapes).")]
    public class RandomEyes3dSetCustomShape : FsmStateAction
    {
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        [RequiredField, CheckForComponent(typeof(RandomEyes3D))]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// Selects which of shapeName or shapeIndex is read; any value other than Name uses
        /// shapeIndex, and the other field is ignored.
        /// </summary>
        public RandomEyes3dNameIndex.Shape shape;
        [Tooltip("Specify a shape name from the Current Custom Shape drop-down list, or leave blank to set None.")]
        public FsmString shapeName;
        [Tooltip("Specify a shape index from the Current Custom Shape drop-down list, or -1 to set None.")]
        public FsmInt shapeIndex;

        private GameObject randomEyesObj;
        private RandomEyes3D[] randomEyes;

        public override void Reset()
        {
            gameObject = null;
            randomEyesObj = null;
            randomEyes = null;
        }

        public override void OnEnter()
        {
            DoAction();
            Finish();
        }

        private void DoAction()
        {
            randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
            randomEyes = randomEyesObj.GetComponents<RandomEyes3D>();
            // No components means no shape is set.
            if (randomEyes != null)
            {
                if (randomEyes.Length == 1)
                {
                    if (shape == RandomEyes3dNameIndex.Shape.Name)
                    {
                        randomEyes[0].SetCustomShape(shapeName.Value);
                    }
                    else
                    {
                        randomEyes[0].SetCustomShape(shapeIndex.Value);
                    }
                }
                else if (randomEyes.Length > 1)
                {
                    // Example: with useCustomShapesOnly false on component 0 and true on component
                    // 1, only component 1 changes shape.
                    for (int i = 0; i < randomEyes.Length; i++)
                    {
                        if (randomEyes[i].useCustomShapesOnly)
                        {
                            if (shape == RandomEyes3dNameIndex.Shape.Name)
                            {
                                randomEyes[i].SetCustomShape(shapeName.Value);
                            }
                            else
                            {
                                randomEyes[i].SetCustomShape(shapeIndex.Value);
                            }
                        }
                    }
                }
            }
        }
    }
}
