/*
 * An on-screen button drawn with a GUITexture that swaps between textureUP and textureDOWN.
 * UpdatePosition handles the first frame of a touch by recording the frame, showing the down
 * texture and calling DownHandler; later frames call PressHandler. ControlReset clears touchId,
 * restores the up texture, records the release frame and calls UpHandler.
 */
using UnityEngine;

namespace UniversalMobileJoystick
{
	[UnityEngine.RequireComponent(typeof(UnityEngine.GUITexture))]
	public class Button : ControllerBase{
        public Texture2D textureUP, textureDOWN;

        private const string nativeDownMethodName = "OnButtonDown";
        private const string nativePressMethodName = "OnButtonPress";
        private const string nativeUpMethodName = "OnButtonUp";

        private int lastPressedFrame = -1;
        private int releasedFrame = -1;

        /// <summary>
        /// These properties compare the stored frame with the previous one. For example, a press
        /// recorded at frame 100 reads as ButtonDOWN only while Time.frameCount is 101, so a read
        /// in the same frame returns false.
        /// </summary>
        internal bool ButtonDOWN { get { return lastPressedFrame == Time.frameCount - 1; } }
        internal bool ButtonPRESSED { get { return touchDown; } }
        internal bool ButtonUP { get { return releasedFrame == Time.frameCount - 1; } }

        void OnDestroy()
        {
            TouchManager.Obsolete();
        }

        internal override void ControlAwake()
        {
            base.ControlAwake();

            CalculationSizeAndPosition();

            // The up texture is assigned only when touchZoneTexture was still unset, and enabling
            // is forced either way.
            if (!touchZoneTexture){
                touchZoneTexture = GetComponent<GUITexture>();
                touchZoneTexture.texture = textureUP;
            }
            if (!touchZoneTexture.enabled){
                touchZoneTexture.enabled = true;
            }
        }

        internal override void CalculationSizeAndPosition()
        {
            RectCalculation(calcWidth, calcHeight);
            touchZoneTexture.pixelInset = UpdateRect(basePosition, calcWidth, calcHeight);
        }

        internal override bool CheckTouchPosition(Vector2 touchPos)
        {
            return CheckPosition(touchPos, calcWidth, calcHeight);
        }

        internal override void UpdatePosition(Vector2 touchPos)
        {
            // touchDown separates the first touch frame from held frames, and it is set only after
            // DownHandler runs.
            if (touchDown) PressHandler(nativePressMethodName, myName);
            else
            {
                touchZoneTexture.texture = textureDOWN;
                lastPressedFrame = Time.frameCount;
                DownHandler(nativeDownMethodName, myName);
                touchDown = true;
            }
        }

        internal override void ControlReset()
        {
            touchId = -1;
            touchZoneTexture.texture = textureUP;
            // ButtonUP becomes true on the frame after this call, mirroring how ButtonDOWN uses
            // lastPressedFrame.
            releasedFrame = Time.frameCount;
            touchDown = false;
            UpHandler(nativeUpMethodName, myName);
        }
	}
}
