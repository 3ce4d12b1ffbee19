/*
 * Turns keyboard or gamepad axes and on-screen button presses into throttle, brake, handbrake and
 * steering values for a VehicleController on every physics step. UI event handlers such as
 * _forward_on, _brake_on and _right_on set button flags and the fields ending in M. FixedUpdate
 * adds those to the matching axis readings and decides between throttle and brake from the current
 * speed. It also drives the turn indicators, brake lights and reverse sound. Update handles the
 * reset key and rewrites the speed and gear text on a GamePlay UI panel. Start finds the
 * VehicleController, GamePlay, Lights and Parking objects in the scene, so they must exist before
 * the first frame runs.
 */
using UnityEngine;
using UnityEngine.UI;


namespace EVP
{
    public class VehicleStandardInput : MonoBehaviour
    {
        /// <summary>
        /// Start replaces whatever is assigned here, or found in OnEnable, with the first
        /// VehicleController in the scene.
        /// </summary>
        public VehicleController target;
        /// <summary>
        /// When true, one forward/reverse control both drives and reverses, depending on speed.
        /// When false, holding Ctrl selects reverse.
        /// </summary>
        public bool continuousForwardAndReverse = true;

        public string steerAxis = "Horizontal";
        /// <summary>
        /// Ramped by the steering buttons in FixedUpdate and added to the steer axis reading.
        /// </summary>
        public float steerAxisM;
        /// <summary>
        /// Added into the steering sum. This class never writes it.
        /// </summary>
        public float Tilt_steerAxis;

        public string throttleAndBrakeAxis = "Vertical";
        /// <summary>
        /// Single-axis button value: +1 forward, -1 reverse, 0 when released.
        /// </summary>
        public float throttleAndBrakeAxisM;
        public string throttleAxis = "Fire2";
        /// <summary>
        /// Each M field is added to its named axis reading before clamping, so a button acts like a
        /// fully pressed axis.
        /// </summary>
        public float throttleAxisM;
        public string brakeAxis = "Fire3";
        public float brakeAxisM;
        public string handbrakeAxis = "Jump";
        public float handbrakeAxisM;

        public float _steerInput;
        /// <summary>
        /// Always +1 or -1. It is used as the gear icon's y scale, so the icon flips on each gear
        /// change.
        /// </summary>
        private int gear_icon_scale = 1;
        private float k;
        /// <summary>
        /// Picks forward gear labels or "R" in Gear_system. It is toggled together with
        /// gear_forward.
        /// </summary>
        private bool forward_speed = true;
        /// <summary>
        /// While false, _forward_on ignores presses.
        /// </summary>
        private bool gamestart = true;
        /// <summary>
        /// Decides whether _forward_on applies forward (+1) or reverse (-1) button values.
        /// </summary>
        private bool gear_forward = true;
        private bool btn_right;
        private bool btn_left;
        public float steering;
        /// <summary>
        /// Negative only while the throttle button is held in reverse gear. This makes FixedUpdate
        /// play the reverse sound.
        /// </summary>
        private float accelration;
        private float brake;
        public ThrottleAndBrakeInput throttleAndBrakeInput;
        private GamePlay _gp;
        private Parking park; 	
		private Lights l;
		/// <summary>
		/// x position of the GamePlay wheel object when the Control setting is 3, otherwise 0.
		/// </summary>
		public float op;
        /// <summary>
        /// A press sets m_doReset, and the reset itself happens in the next FixedUpdate.
        /// </summary>
        public KeyCode resetVehicleKey = KeyCode.Return;
        public KeyCode resetVehicleKeyM = KeyCode.Return;
        private float forwardInput, reverseInput, handbrakeInput, steerInput;
        private float m_forwardInput, m_reverseInput, m_handbrakeInput, m_steerInput;
        private bool m_doReset;


        /// <summary>
        /// SingleAxis reads one axis, positive for forward and negative for reverse. SeparateAxes
        /// reads the throttle and brake axes independently.
        /// </summary>
        public enum ThrottleAndBrakeInput
        {
            SingleAxis,
            SeparateAxes
        }

        /// <summary>
        /// Scene-wide lookups by type; if several objects of a type exist, which one is returned is
        /// not defined here.
        /// </summary>
        void Start()
        {
            target = (VehicleController)FindObjectOfType(typeof(VehicleController));
            _gp = (GamePlay)FindObjectOfType(typeof(GamePlay));
            l = (Lights)FindObjectOfType(typeof(Lights));
            park = (Parking)FindObjectOfType(typeof(Parking));
        }

        /// <summary>
        /// Passing true blocks new throttle presses. A throttle already held stays on until it is
        /// released.
        /// </summary>
        public void gameover(bool a)
        {
            gamestart = !a;
            print("Gamestart=" + gamestart);
        }

        /// <summary>
        /// Runs before Start, so Start's scene search then replaces this fallback.
        /// </summary>
        void OnEnable()
        {
            if (target == null) { target = GetComponent<VehicleController>(); }
            
        }

        /// <summary>
        /// Returns early without a target, so the speed and gear text also stop updating.
        /// </summary>
        void Update()
        {


            if (target == null) return;

            if (Input.GetKeyDown(resetVehicleKey)) m_doReset = true;
            MPH_speed();
            Gear_system();
        }

        void FixedUpdate()
        {
            if (target == null) return;

            // With the Control setting 3, steering follows the wheel object's x position. While
            // that is not zero, camera touches are ignored. Touches come back only at exactly 0
            // with no UI flag set.
            if (PlayerPrefs.GetInt("Control") == 3)
            {
                op = _gp.wheel_trans.transform.position.x;
                if (op > 0 || op < 0)
                {
                    _gp.camera_ob.GetComponent<SmoothCameraOrbit>().IgnoreTouch();
                }
                else
                {
                    if (!_gp.some_UI_active)
                    {
                        _gp.camera_ob.GetComponent<SmoothCameraOrbit>().notIgnoreTouch();
                    }
                }

            }
            else
            {
                op = 0;
            }

            // Button steering ramps at 3 units per second, so going from 0 to 1 takes about 0.33
            // s. Release returns it toward 0 at the same rate. The last step can pass 1 by up to
            // one frame's change, and the clamp below bounds it.
            if (btn_right)
            {
                if (steering < 1)
                {
                    steering = steering + (3) * Time.deltaTime;
                    steerAxisM = steering;
                }
            }
            else
            {
                if (steering > 0)
                {
                    steering = steering - (3) * Time.deltaTime;
                    steerAxisM = steering;
                }
            }
            // If both buttons are held, the right branch adds 3·dt and this one subtracts it
            // again, so steering does not change.
            if (btn_left)
            {
                if (steering > -1)
                {
                    steering = steering - (3) * Time.deltaTime;
                    steerAxisM = steering;
                }
            }
            else
            {
                if (steering < 0)
                {
                    steering = steering + (3) * Time.deltaTime;
                    steerAxisM = steering;
                }
            }

            // op is added outside the clamp, so _steerInput can exceed ±1. It is clamped again
            // only on the moving branch below.
            _steerInput = op + Mathf.Clamp(Input.GetAxis(steerAxis) + Tilt_steerAxis + steerAxisM, -1, 1);
            // Deadband of 0.1: a value of 0.05 turns both indicators off, and 0.3 turns on the
            // right one.
            if (_steerInput > 0.1f)
            {
                l.right_indicator_on();
            }
            else if (_steerInput < -0.1f)
            {
                l.left_indicator_on();
            }
            else
            {
                l.left_indicator_off();
                l.right_indicator_off();
            }
            // The brake button feeds the handbrake. Any value above 0 lights the brake lights.
            float handbrakeInput = Mathf.Clamp01(Input.GetAxis(handbrakeAxis) + handbrakeAxisM);

            if (handbrakeInput > 0f)
            {
                l.Brake_lights_on();
            }
            else
            {
                l.Brake_lights_off();
            }

            float forwardInput = 0, reverseInput = 0;
            // Only the reverse-gear throttle button makes accelration negative. Releasing it or
            // switching gear stops the sound.
            if (accelration < 0)
            {

                if (!_gp.reverse_sound.GetComponent<AudioSource>().isPlaying)
                {
                    _gp.reverse_sound.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                if (_gp.reverse_sound.GetComponent<AudioSource>().isPlaying)
                {
                    _gp.reverse_sound.GetComponent<AudioSource>().Stop();
                }
            }
            if (throttleAndBrakeInput == ThrottleAndBrakeInput.SeparateAxes)
            {
                forwardInput = Mathf.Clamp01(Input.GetAxis(throttleAxis) + throttleAxisM);
                reverseInput = Mathf.Clamp01(Input.GetAxis(brakeAxis) + brakeAxisM);
            }
            else
            {
                forwardInput = Mathf.Clamp01(Input.GetAxis(throttleAndBrakeAxis) + throttleAndBrakeAxisM);
                // Negating the axis splits it in two: an axis value of -0.6 gives reverse 0.6 and
                // forward 0.
                reverseInput = Mathf.Clamp01(-Input.GetAxis(throttleAndBrakeAxis) + -throttleAndBrakeAxisM);
            }


            float throttleInput = 0f, brakeInput = 0f;
            // Example: at speed -2 with forward 1, the vehicle brakes with 1. Once speed is within
            // ±0.1, the same input becomes throttle 1. Above 0.1 forward, reverse input brakes. If
            // nothing passes 0.1 while not moving forward, both values stay 0.
            if (continuousForwardAndReverse)
            {
                float forwardThreshold = 0.1f, reverseThreshold = 0.1f;

                if (target.speed > forwardThreshold)
                {
                    throttleInput = forwardInput;
                    brakeInput = reverseInput;
                }
                else if (reverseInput > reverseThreshold)
                {
                    throttleInput = -reverseInput;
                    brakeInput = 0f;
                }
                else if (forwardInput > reverseThreshold)
                {
                    if (target.speed < -forwardThreshold)
                    {
                        throttleInput = 0f;
                        brakeInput = forwardInput;
                    }
                    else
                    {
                        throttleInput = forwardInput;
                        brakeInput = 0f;
                    }
                }
            }
            else
            {
                // Holding either Ctrl key switches to reverse: throttle becomes -reverseInput and
                // forward input is ignored.
                bool onlyPressingThrottle = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);

                if (!onlyPressingThrottle)
                { // fwd drive
                    throttleInput = forwardInput;
                    brakeInput = reverseInput;
                }
                else
                { // reverse
                    throttleInput = -reverseInput;
                    brakeInput = 0f;
                }
            }

            // Moving forward adds half the ratio of speedAngle to maxSteerAngle. Example:
            // speedAngle 10, max 30, steer 0.2 gives 0.083 + 0.2 = 0.283, clamped to ±1.
            if (target.speed > 0.1f)
            {
                target.steerInput = Mathf.Clamp(((target.speedAngle / target.maxSteerAngle) * 0.5f) + _steerInput, -1f, 1f);
            }
            else
            {

                target.steerInput = _steerInput;
            }

            target.throttleInput = throttleInput;
            target.brakeInput = brakeInput;
            target.handbrakeInput = handbrakeInput;


            // Runs after the inputs are assigned, then clears the flag so that one key press
            // resets the vehicle only once.
            if (m_doReset)
            {
                target.ResetVehicle();
                m_doReset = false;
            }
        }
        /// <summary>
        /// Flips the gear direction, the icon's y scale (1 ↔ -1) and the label mode together. The
        /// throttle already applied stays until the next _forward_on press.
        /// </summary>
        public void gear_system()
        {
            gear_forward = !gear_forward;
            gear_icon_scale = -1 * gear_icon_scale;
            _gp.Gear.GetComponent<RectTransform>().localScale = new Vector3(1, gear_icon_scale, 1);
            _gp.Gear.GetComponent<AudioSource>().Play();
            forward_speed = !forward_speed;



        }

        /// <summary>
        /// Forward gear sets every throttle button value to 1. Reverse gear sets single-axis -1 and
        /// accelration -1, while throttleAxisM stays 1.
        /// </summary>
        public void _forward_on(UnityEngine.EventSystems.BaseEventData eventdata)
        {
            if (gamestart)
            {
                if (gear_forward)
                {
                    accelration = 1;
                    throttleAndBrakeAxisM = 1;
                    throttleAxisM = 1;
                }
                else
                {
                    if (gamestart)
                    {
                        accelration = -1;
                        throttleAxisM = 1;
                        throttleAndBrakeAxisM = -1;
                    }

                }
            }
        }

        /// <summary>
        /// Clears all throttle button values regardless of gamestart. It has the same effect as
        /// forwardInputUp.
        /// </summary>
        public void _forward_off(UnityEngine.EventSystems.BaseEventData eventdata)
        {
            accelration = 0;
            throttleAxisM = 0;
            throttleAndBrakeAxisM = accelration;
        }


        /// <summary>
        /// Drives handbrakeAxisM, not brakeInput, and starts the brake sound.
        /// </summary>
        public void _brake_on(UnityEngine.EventSystems.BaseEventData eventdata)
        {
            brake = 1;
            handbrakeAxisM = brake;
            _gp.brake_sound.Play();
        }

        public void _brake_off(UnityEngine.EventSystems.BaseEventData eventdata)
        {
            brake = 0;
            handbrakeAxisM = brake;
            _gp.brake_sound.Stop();
        }


        /// <summary>
        /// The steering buttons only set hold flags. FixedUpdate ramps steering from them.
        /// </summary>
        public void _right_on(UnityEngine.EventSystems.BaseEventData eventdata)
        {
            btn_right = true;
        }

        public void _right_off(UnityEngine.EventSystems.BaseEventData eventdata)
        {
            btn_right = false;
        }

        public void _left_on(UnityEngine.EventSystems.BaseEventData eventdata)
        {
            btn_left = true;
        }

        public void _left_off(UnityEngine.EventSystems.BaseEventData eventdata)
        {
            btn_left = false;
        }

        /// <summary>
        /// Rigidbody speed in units per second times 15, truncated by the int cast. For example,
        /// 2.4 shows "SPEED : 36".
        /// </summary>
        public void MPH_speed()
        {

            float factor = 15f;

            _gp.UI[7].transform.GetChild(6).GetChild(0).GetComponent<Text>().text = "SPEED : " + (int)(target.GetComponent<Rigidbody>().velocity.magnitude * factor);
        }
        /// <summary>
        /// Forward labels by speed band: below 1 shows N, 1–2 GEAR: 1, 2–3 GEAR: 2, 3–5 GEAR: 3,
        /// above that GEAR: 4. In reverse gear, speeds above 1 show R.
        /// </summary>
        public void Gear_system()
        {

            float factor = target.GetComponent<Rigidbody>().velocity.magnitude;

            if (forward_speed)
            {
                if (factor < 1)
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "N";
                }
                else if (factor > 1 && factor < 2)
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "GEAR: 1";
                }
                else if (factor > 2f && factor < 3)
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "GEAR: 2";
                }
                else if (factor > 3f && factor < 5)
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "GEAR: 3";
                }
                else
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "GEAR: 4";
                }
            }
            else
            {
                if (factor < 1)
                {

                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "N";

                }
                else if (factor > 1f && factor < 2)
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "R";

                }
                else if (factor > 2f && factor < 3)
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "R";

                }
                else if (factor > 3f && factor < 5)
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "R";
                }
                else
                {
                    _gp.UI[7].transform.GetChild(7).GetChild(0).GetComponent<Text>().text = "R";
                }
            }
        }

        /// <summary>
        /// Same effect as _forward_off, for a different UI event binding.
        /// </summary>
        public void forwardInputUp(UnityEngine.EventSystems.BaseEventData bed)
        {
            accelration = 0;
            throttleAxisM = 0;
            throttleAndBrakeAxisM = accelration;
        }

    }

}
