/*
 * On entering its state, the action resolves the target GameObject, takes its RandomEyes2D
 * component and forwards rangeOfMotion to SetRangeOfMotion, finishing in the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes2D eye range of motion.")]
    public class RandomEyes2dSetRangeOfMotion : FsmStateAction
    {
        [Tooltip("A GameObject with a RandomEyes2D component.")]
        [RequiredField, CheckForComponent(typeof(RandomEyes2D))]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// Passed through unchanged; this action applies no limits to the value.
        /// </summary>
        public FsmFloat rangeOfMotion;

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

        /// <summary>
        /// Runs only from OnEnter, so later changes to rangeOfMotion take effect only when the
        /// state is entered again.
        /// </summary>
        private void DoAction()
        {
            randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
            randomEyes = randomEyesObj.GetComponent<RandomEyes2D>();
            if (randomEyes)
            {
                randomEyes.SetRangeOfMotion(rangeOfMotion.Value);
            }
        }
    }
}
