/*
 * Reports the mouse drag from press to release on this object's collider through Flick, whose
 * default handler does nothing.
 */
using System;
using UnityEngine;

namespace Goon
{
    public class Flickable : MonoBehaviour
    {
        public Action<Vector2> Flick = (a) => { };
        Vector3 pressPosition;

        void OnMouseDown() { pressPosition = Input.mousePosition; }
        /// <summary>
        /// The Vector3 difference converts implicitly to Vector2, which drops z.
        /// </summary>
        void OnMouseUp() { Flick(Input.mousePosition - pressPosition); }
    }
}
