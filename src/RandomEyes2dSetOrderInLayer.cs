/*
 * On entering its state, the action looks up RandomEyes2D on the target GameObject and calls
 * SetOrderInLayer with the chosen sprite part and the integer order, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes2D order in layer by character component.")]
    public class RandomEyes2dSetOrderInLayer : FsmStateAction
    {
        [RequiredField]        
        [CheckForComponent(typeof(RandomEyes2D))]
        [Tooltip("A GameObject with a RandomEyes2D component.")]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// part is a plain enum rather than an Fsm variable, so it is fixed in the inspector and
        /// cannot be driven by FSM variables.
        /// </summary>
        public RandomEyes2D.SpriteRend part;
        public FsmInt orderInLayer;

        private GameObject randomEyesObj;
        private RandomEyes2D randomEyes;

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
            randomEyes = randomEyesObj.GetComponent<RandomEyes2D>();
            // Skipped when no component is found.
            if (randomEyes)
            {
                randomEyes.SetOrderInLayer(part, orderInLayer.Value);
            }
        }
    }
}
