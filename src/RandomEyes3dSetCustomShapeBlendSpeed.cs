/*
 * On entering its state, the action takes a single RandomEyes3D from the target GameObject via
 * GetComponent and sets one custom shape's blend speed, identifying the shape by name or by index
 * as chosen in shape. Unlike the array-based actions, only that one component is touched and
 * useCustomShapesOnly is not checked. It finishes in the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes3D custom shape blend speed.")]
    public class RandomEyes3dSetCustomShapeBlendSpeed : FsmStateAction
    {
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        [RequiredField, CheckForComponent(typeof(RandomEyes3D))]
        public FsmOwnerDefault gameObject;
        public Shape shape;
        public FsmString shapeName;
        public FsmInt shapeIndex;
        public FsmFloat blendSpeed = 5f;

        private GameObject randomEyesObj;
        private RandomEyes3D randomEyes;

        /// <summary>
        /// Local selector for the overload: Name passes shapeName, Index passes shapeIndex.
        /// </summary>
        public enum Shape { Name, Index };

        public override void Reset()
        {
            gameObject = null;
            randomEyesObj = null;
            randomEyes = null;
            // Restores the same default of 5 as the field initializer.
            blendSpeed = 5f;
        }

        public override void OnEnter()
        {
            DoAction();
            Finish();
        }

        private void DoAction()
        {
            randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
            randomEyes = randomEyesObj.GetComponent<RandomEyes3D>();
            if (randomEyes)
            {
                if (shape == Shape.Name)
                {
                    randomEyes.SetCustomShapeBlendSpeed(shapeName.Value, blendSpeed.Value);
                }
                else
                {
                    randomEyes.SetCustomShapeBlendSpeed(shapeIndex.Value, blendSpeed.Value);
                }
            }
        }
    }
}
