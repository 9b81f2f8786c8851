/*
 * On entering its state, the action gathers every RandomEyes3D on the target GameObject and asks
 * them to auto-link custom shapes, optionally excluding eye shapes and the shapes of a linked
 * Salsa3D. With a single component it is always linked; with several, only those flagged
 * useCustomShapesOnly are, so instances driving the eyes are left alone. The action finishes in
 * the same entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Enable or disable RandomEyes3D random custom shapes.")]
    public class RandomEyes3dAutoLinkCustomShapes : FsmStateAction
    {
        [RequiredField]        
        [CheckForComponent(typeof(RandomEyes3D))]
        [Tooltip("A GameObject with a RandomEyes3D component.")]
        public FsmOwnerDefault gameObject;
        [Tooltip("Check to exclude eye shapes from the custom shapes auto-link.")]
        public FsmBool excludeEyeShapes = true;
        [Tooltip("Link a GameObject with a Salsa3D component to exclude mouth shapes from the custom shapes auto-link.")]
        public FsmGameObject excludeSalsaShapes;

        private GameObject randomEyesObj;
        private RandomEyes3D[] randomEyes;
        private GameObject salsaObj;
        private Salsa3D salsa;

        public override void Reset()
        {
            gameObject = null;
            randomEyesObj = null;
            randomEyes = null;
            excludeEyeShapes = true;
            excludeSalsaShapes = null;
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
            salsaObj = excludeSalsaShapes.Value;
            // salsa is cleared first so a reference found on an earlier entry is not reused when
            // excludeSalsaShapes is now empty or its object lacks a Salsa3D; in those cases null
            // is passed on.
            salsa = null;
            if(salsaObj)
            {
                salsa = salsaObj.GetComponent<Salsa3D>();
            }
            if (randomEyes != null)
            {
                if (randomEyes.Length == 1)
                {
                    randomEyes[0].AutoLinkCustomShapes(excludeEyeShapes.Value, salsa);
                }
                else if (randomEyes.Length > 1)
                {
                    // Example: three components flagged true, false, true receive the call at
                    // indices 0 and 2 only.
                    for (int i = 0; i < randomEyes.Length; i++)
                    {
                        if (randomEyes[i].useCustomShapesOnly)
                        {
                            randomEyes[i].AutoLinkCustomShapes(excludeEyeShapes.Value, salsa);
                        }
                    }
                }
            }
        }
    }
}
