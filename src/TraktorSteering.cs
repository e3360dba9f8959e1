/*
 * Drives a farm scene from touch input each frame: this MonoBehaviour moves its own transform
 * along its local x axis, spins wheels, starts particle systems and keeps one of eight vehicles
 * shown according to the shared index TractorNumber. Collisions with marker objects place the two
 * land pieces 1000 units apart so one always sits beside the other. Screen taps raycast from cam
 * to pick a vehicle, sound its horn or play a random animal clip. Start must run before Update,
 * because it places the buttons for the screen ratio and creates the interstitial that Update
 * shows before loading StartScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class TraktorSteering : MonoBehaviour 
{

	/// <summary>
	/// Index of the driven vehicle, 0 to 7: Tractor, Tractor1, Tractor2, Tractor3, Harvester1,
	/// Harvester2, Jeep1, Jeep2 in that order. Two cycle buttons and screen taps write it, and the
	/// switch in Update reads it each frame to show the vehicles.
	/// </summary>
	private int TractorNumber;
	public TouchControlsKit.TCKButton ButtonHome;
	public TouchControlsKit.TCKButton ButtonSun;
	public TouchControlsKit.TCKButton ButtonFlower;
	public Camera cam;
	/// <summary>
	/// Created in RequestInterstitial from Start, then checked with IsLoaded and shown in Update,
	/// and destroyed in OnDestroy.
	/// </summary>
	private InterstitialAd interstitial;
	private AdRequest request;

	/// <summary>
	/// Parked vehicle models. For index n the switch in Update hides the group numbered n+1 and
	/// shows every other group, so the vehicle being driven does not also appear parked.
	/// </summary>
	public GameObject TractorStanding1;
	public GameObject TractorStanding1_1;
	public GameObject TractorStanding2;
	public GameObject TractorStanding2_2;
	public GameObject TractorStanding3;
	public GameObject TractorStanding3_1;
	public GameObject TractorStanding3_1_1;
	public GameObject TractorStanding3_1_2;
	public GameObject TractorStanding4;
	public GameObject TractorStanding4_1;
	public GameObject TractorStanding4_1_1;
	public GameObject TractorStanding4_1_2;
	public GameObject TractorStanding5;
	public GameObject TractorStanding5_1;
	public GameObject TractorStanding6;
	public GameObject TractorStanding6_1;
	public GameObject TractorStanding7;
	public GameObject TractorStanding7_1;
	public GameObject TractorStanding8;
	public GameObject TractorStanding8_1;

	/// <summary>
	/// The two land pieces placed in OnCollisionEnter. Each one is moved relative to the other,
	/// never to the player.
	/// </summary>
	public GameObject Land1;
	public GameObject Land2;

	public AudioSource Sun1;
	public AudioSource Flower1;
	public AudioSource Motor1;

	public AudioSource Horn1;
	public AudioSource Horn2;
	public AudioSource Horn3;
	public AudioSource Horn4;

	public AudioSource Hydraulic;

	public AudioSource Cow1;
	public AudioSource Cow2;
	public AudioSource Cow3;
	public AudioSource Cow4;
	public AudioSource Cow5;
	/// <summary>
	/// Each Random...Sound field holds only the latest draw. It is written and read within the same
	/// tap, so no value carries over between taps.
	/// </summary>
	private float RandomCowSound;

	public AudioSource Horse1;
	public AudioSource Horse2;
	private float RandomHorseSound;

	public AudioSource Chick1;
	public AudioSource Chick2;
	public AudioSource Chick3;
	public AudioSource Chick4;
	public AudioSource Chick5;
	private float RandomChickSound;

	public AudioSource Goat1;
	public AudioSource Goat2;
	private float RandomGoatSound;

	public AudioSource Pig1;
	public AudioSource Pig2;
	public AudioSource Pig3;
	public AudioSource Pig4;
	private float RandomPigSound;

	public AudioSource Duck1;
	public AudioSource Duck2;
	public AudioSource Duck3;
	public AudioSource Duck4;
	private float RandomDuckSound;

	public AudioSource Sheep1;
	public AudioSource Sheep2;
	public AudioSource Sheep3;
	public AudioSource Sheep4;
	private float RandomSheepSound;
	
	/// <summary>
	/// One set of four wheels for each vehicle, numbered to match the vehicle fields further down.
	/// Every set turns while driving, whether or not its vehicle is the one shown.
	/// </summary>
	public GameObject FrontWheelLeft;
	public GameObject FrontWheelRight;
	public GameObject BackWheelLeft;
	public GameObject BackWheelRight;

	public GameObject FrontWheelLeft1;
	public GameObject FrontWheelRight1;
	public GameObject BackWheelLeft1;
	public GameObject BackWheelRight1;

	public GameObject FrontWheelLeft2;
	public GameObject FrontWheelRight2;
	public GameObject BackWheelLeft2;
	public GameObject BackWheelRight2;

	/// <summary>
	/// The hay collector and its four parts turn with the wheels in both directions.
	/// </summary>
	public GameObject HayCollector;
	public GameObject HayCollectorFL;
	public GameObject HayCollectorFR;
	public GameObject HayCollectorHL;
	public GameObject HayCollectorHR;

	public GameObject FrontWheelLeft3;
	public GameObject FrontWheelRight3;
	public GameObject BackWheelLeft3;
	public GameObject BackWheelRight3;
	public GameObject KrupperWheel;

	public GameObject FrontWheelLeft4;
	public GameObject FrontWheelRight4;
	public GameObject BackWheelLeft4;
	public GameObject BackWheelRight4;
	public GameObject Maehwerk4;

	public GameObject FrontWheelLeft5;
	public GameObject FrontWheelRight5;
	public GameObject BackWheelLeft5;
	public GameObject BackWheelRight5;
	public GameObject Maehwerk5;

	public GameObject FrontWheelLeft6;
	public GameObject FrontWheelRight6;
	public GameObject BackWheelLeft6;
	public GameObject BackWheelRight6;

	public GameObject FrontWheelLeft7;
	public GameObject FrontWheelRight7;
	public GameObject BackWheelLeft7;
	public GameObject BackWheelRight7;

	/// <summary>
	/// Each vehicle is paired with a particle system. Driving starts all eight systems and the end
	/// of a touch stops them.
	/// </summary>
	public GameObject Tractor;
	public ParticleSystem TractorParticles;

	public GameObject Tractor1;
	public ParticleSystem Tractor1Particles;

	public GameObject Tractor2;
	public ParticleSystem Tractor2Particles;

	public GameObject Tractor3;
	public ParticleSystem Tractor3Particles;

	public GameObject Harvester1;
	public ParticleSystem Harvester1Particles;

	public GameObject Harvester2;
	public ParticleSystem Harvester2Particles;

	public GameObject Jeep1;
	public ParticleSystem Jeep1Particles;

	public GameObject Jeep2;
	public ParticleSystem Jeep2Particles;

	/// <summary>
	/// Screen position of the most recent touch that began. It is set to 0 when any touch ends.
	/// </summary>
	public float MouseX;
	public float MouseY;

	public float ScreenWidth;
	public float ScreenHeight;
	/// <summary>
	/// Width divided by height, computed once in Start. For example, 1920 by 1080 gives about 1.78.
	/// </summary>
	public float ScreenDev;

	/// <summary>
	/// Builds an interstitial for the ad unit and starts loading it right away. Update shows it
	/// only once IsLoaded reports true.
	/// </summary>
	void RequestInterstitial()
	{	
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);

		// The request is tagged for child-directed treatment and lists the test devices before
		// Build.
		request = new AdRequest.Builder().TagForChildDirectedTreatment(true)
            .AddTestDevice("TEST_DEVICE_ID_1").AddTestDevice("TEST_DEVICE_ID_2").AddTestDevice("TEST_DEVICE_ID_3").AddTestDevice("TEST_DEVICE_ID_4").Build();
		interstitial.LoadAd(request);
	}

	/// <summary>
	/// Frees this load's interstitial when the scene is left, so ads don't pile up over reloads.
	/// </summary>
	void OnDestroy ()
	{
		interstitial.Destroy ();
	}

	/// <summary>
	/// Runs once before the first Update. It stores the screen size, starts loading the ad and sets
	/// the Y of the three buttons while leaving their X and Z as they were.
	/// </summary>
	void Start () 
	{
		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
		// Both operands are floats, so the ratio keeps its fraction. For example, 1024 by 768
		// gives 1.333, and that ratio takes the second branch.
		ScreenDev = ScreenWidth / ScreenHeight;

		// Must come before Update can run, since Update calls interstitial.IsLoaded without a null
		// check.
		RequestInterstitial ();

		// Wider screens, 1.61 and above, get the lower set of heights.
		if (ScreenDev >= 1.61f) {
			float sunY = 157.7f;
			float homeY = 187.5f;
			float flowerY = -170.9f;
			
			ButtonSun.transform.localPosition = new Vector3 (ButtonSun.transform.localPosition.x, sunY, ButtonSun.transform.localPosition.z);
			ButtonHome.transform.localPosition = new Vector3 (ButtonHome.transform.localPosition.x, homeY, ButtonHome.transform.localPosition.z);
			ButtonFlower.transform.localPosition = new Vector3 (ButtonFlower.transform.localPosition.x, flowerY, ButtonFlower.transform.localPosition.z);
		}

		// A ratio of exactly 1.61 also passes this test, so at that value these heights overwrite
		// the ones set just above.
		if (ScreenDev <= 1.61f) {
			float sunY = 180f;
			float homeY = 211f;
			float flowerY = -196.07f;
			
			ButtonSun.transform.localPosition = new Vector3 (ButtonSun.transform.localPosition.x, sunY, ButtonSun.transform.localPosition.z);
			ButtonHome.transform.localPosition = new Vector3 (ButtonHome.transform.localPosition.x, homeY, ButtonHome.transform.localPosition.z);
			ButtonFlower.transform.localPosition = new Vector3 (ButtonFlower.transform.localPosition.x, flowerY, ButtonFlower.transform.localPosition.z);
		}
	}
	
	/// <summary>
	/// Places one land piece 1000 units to one side of the other, keyed on the name of the marker
	/// object hit. Y and Z are reset to 0. For example, with Land1 at x = 2000, touching "right"
	/// puts Land2 at x = 3000, and touching "left" puts it at x = 1000.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "left") {
			// The "left" and "right" markers move Land2 relative to Land1, and "left2" and
			// "right2" move Land1 relative to Land2, so the pieces take turns.
			Land2.transform.position = new Vector3 (Land1.transform.position.x - 1000, 0f, 0f);
		}
		if (col.gameObject.name == "right") {
			Land2.transform.position = new Vector3 (Land1.transform.position.x + 1000, 0f, 0f);
		}
		if (col.gameObject.name == "left2") {
			Land1.transform.position = new Vector3 (Land2.transform.position.x - 1000, 0f, 0f);
		}
		if (col.gameObject.name == "right2") {
			Land1.transform.position = new Vector3 (Land2.transform.position.x + 1000, 0f, 0f);
		}
	}

	/// <summary>
	/// Runs in a fixed order each frame: leaving the scene, driving left, driving right, cycling
	/// the vehicle, applying the vehicle index, then tap handling. A later step can overwrite what
	/// an earlier one set in the same frame.
	/// </summary>
	void Update () 
	{
		// Shows the interstitial only if it has loaded. The scene switch happens either way, so an
		// ad that is still loading is skipped.
		if (TouchControlsKit.TCKInput.GetButton("Button3")) {
			if (interstitial.IsLoaded()) {
				interstitial.Show();
			}
			// LoadScene takes effect at the end of the frame, so the rest of this Update still
			// runs once.
			SceneManager.LoadScene ("StartScene");
		}

		// Escape leads to the same path as Button3. This is the back key on Android.
		if (Input.GetKey(KeyCode.Escape))
		{
			if (interstitial.IsLoaded()) {
				interstitial.Show();
			}
			SceneManager.LoadScene ("StartScene");
		}

		// Runs every frame while Button2 is held. Every vehicle's parts move, not just the one
		// shown.
		if (TouchControlsKit.TCKInput.GetButton("Button2")) {
            // Moves at 10 units per second in local space. At 60 frames per second that is about
            // 0.17 units a frame.
            transform.Translate(Vector3.left * 10.0f * Time.deltaTime);
			
			// Raises the motor sound to its driving level. It drops back to 0.22 pitch and 0.1
			// volume only when a touch ends.
			Motor1.pitch = 0.5f;
			Motor1.volume = 0.25f;
			
			// 100 degrees per second about the x axis. Only the left-side wheels turn for this
			// button.
			FrontWheelLeft.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			BackWheelLeft.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			// Play is called only when the system is not already playing, so holding the button
			// does not restart the emission every frame.
			if (TractorParticles.isPlaying == false) {
				TractorParticles.Play();
			}
			
			FrontWheelLeft1.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			BackWheelLeft1.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			if (Tractor1Particles.isPlaying == false) {
				Tractor1Particles.Play();
			}

			FrontWheelLeft2.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			BackWheelLeft2.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			// The hay collector turns in the same sense as the wheels for this direction.
			HayCollector.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			HayCollectorFL.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			HayCollectorFR.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			HayCollectorHL.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			HayCollectorHR.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			if (Tractor2Particles.isPlaying == false) {
				Tractor2Particles.Play();
			}

			FrontWheelLeft3.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			BackWheelLeft3.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			KrupperWheel.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			if (Tractor3Particles.isPlaying == false) {
				Tractor3Particles.Play();
			}

			FrontWheelLeft4.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			BackWheelLeft4.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			if (Harvester1Particles.isPlaying == false) {
				Harvester1Particles.Play();
			}
			Maehwerk4.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);

			FrontWheelLeft5.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			BackWheelLeft5.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			if (Harvester2Particles.isPlaying == false) {
				Harvester2Particles.Play();
			}
			Maehwerk5.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);

			FrontWheelLeft6.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			BackWheelLeft6.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			if (Jeep1Particles.isPlaying == false) {
				Jeep1Particles.Play();
			}

			FrontWheelLeft7.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			BackWheelLeft7.transform.Rotate(Vector3.left * 100.0f * Time.deltaTime);
			if (Jeep2Particles.isPlaying == false) {
				Jeep2Particles.Play();
			}

			// A yaw of 90 degrees faces every vehicle one way. Button1 sets -90, and if both
			// buttons are held the later block wins, leaving -90 while the two moves cancel out.
			Tractor.transform.rotation = Quaternion.Euler(0,90,0);
			Tractor1.transform.rotation = Quaternion.Euler(0,90,0);
			Tractor2.transform.rotation = Quaternion.Euler(0,90,0);
			Tractor3.transform.rotation = Quaternion.Euler(0,90,0);
			Harvester1.transform.rotation = Quaternion.Euler(0,90,0);
			Harvester2.transform.rotation = Quaternion.Euler(0,90,0);
			Jeep1.transform.rotation = Quaternion.Euler(0,90,0);
			Jeep2.transform.rotation = Quaternion.Euler(0,90,0);
		}

		// Mirror of the Button2 block: it moves right and turns the right-side wheels instead of
		// the left.
		if (TouchControlsKit.TCKInput.GetButton("Button1")) {
            transform.Translate(Vector3.right * 10.0f * Time.deltaTime);
			
			Motor1.pitch = 0.5f;
			Motor1.volume = 0.25f;

			// -Vector3.right equals Vector3.left, so the right wheels turn about the same axis and
			// in the same sense as the left wheels do under Button2.
			FrontWheelRight.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			BackWheelRight.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			if (TractorParticles.isPlaying == false) {
				TractorParticles.Play();
			}
			
			FrontWheelRight1.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			BackWheelRight1.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			if (Tractor1Particles.isPlaying == false) {
				Tractor1Particles.Play();
			}

			FrontWheelRight2.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			BackWheelRight2.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			HayCollector.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			HayCollectorFL.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			HayCollectorFR.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			HayCollectorHL.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			HayCollectorHR.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			if (Tractor2Particles.isPlaying == false) {
				Tractor2Particles.Play();
			}

			FrontWheelRight3.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			BackWheelRight3.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			KrupperWheel.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			if (Tractor3Particles.isPlaying == false) {
				Tractor3Particles.Play();
			}

			FrontWheelRight4.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			BackWheelRight4.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			if (Harvester1Particles.isPlaying == false) {
				Harvester1Particles.Play();
			}
			Maehwerk4.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);

			FrontWheelRight5.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			BackWheelRight5.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			if (Harvester2Particles.isPlaying == false) {
				Harvester2Particles.Play();
			}
			Maehwerk5.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);

			FrontWheelRight6.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			BackWheelRight6.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			if (Jeep1Particles.isPlaying == false) {
				Jeep1Particles.Play();
			}

			FrontWheelRight7.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			BackWheelRight7.transform.Rotate(-Vector3.right * 100.0f * Time.deltaTime);
			if (Jeep2Particles.isPlaying == false) {
				Jeep2Particles.Play();
			}

			// Faces every vehicle the opposite way from the Button2 block.
			Tractor.transform.rotation = Quaternion.Euler(0,-90,0);
			Tractor1.transform.rotation = Quaternion.Euler(0,-90,0);
			Tractor2.transform.rotation = Quaternion.Euler(0,-90,0);
			Tractor3.transform.rotation = Quaternion.Euler(0,-90,0);
			Harvester1.transform.rotation = Quaternion.Euler(0,-90,0);
			Harvester2.transform.rotation = Quaternion.Euler(0,-90,0);
			Jeep1.transform.rotation = Quaternion.Euler(0,-90,0);
			Jeep2.transform.rotation = Quaternion.Euler(0,-90,0);
		}

		// Read with GetButtonClick, unlike the drive buttons' GetButton, so it steps the vehicle
		// index rather than acting on every frame held.
		if (TouchControlsKit.TCKInput.GetButtonClick("Button0")) {
			if (Sun1.isPlaying == false) {
				Sun1.Play();
			}
			// The button animation is started only when it is not already running, so repeated
			// clicks do not restart it.
			if (!ButtonSun.GetComponent<Animation>().IsPlaying("Button0")) {
				ButtonSun.GetComponent<Animation>().Play("Button0");
			}
			
			// Counts up and wraps after the eighth vehicle. For example, 7 becomes 8, which is
			// reset to 0.
			TractorNumber++;
			if (TractorNumber >= 8) {
				TractorNumber = 0;
			}
		}

		// A second cycle button with its own sound and animation. It advances the same shared
		// index, so the two buttons together step through one sequence.
		if (TouchControlsKit.TCKInput.GetButtonClick("Button4")) {
			if (Flower1.isPlaying == false) {
				Flower1.Play();
			}
			if (!ButtonFlower.GetComponent<Animation>().IsPlaying("FlowerAnim")) {
				ButtonFlower.GetComponent<Animation>().Play("FlowerAnim");
			}
			
			TractorNumber++;
			if (TractorNumber >= 8) {
				TractorNumber = 0;
			}
		}

		// Reapplied every frame from the current index, so any change from a button or a tap shows
		// in the same frame. No case covers values outside 0 to 7, and such a value would leave
		// the objects as they were.
		switch(TractorNumber)
		{
		// Shows Tractor only and hides the first parked group, TractorStanding1 and 1_1.
		case 0: 
			Tractor.SetActive(true);
			Tractor1.SetActive(false);
			Tractor2.SetActive(false);
			Tractor3.SetActive(false);
			Harvester1.SetActive(false);
			Harvester2.SetActive(false);
			Jeep1.SetActive(false);
			Jeep2.SetActive(false);
			
			// Every case turns all twenty parked objects on or off, so the case that runs fully
			// sets which ones are visible.
			TractorStanding1.SetActive(false);
			TractorStanding1_1.SetActive(false);
			TractorStanding2.SetActive(true);
			TractorStanding2_2.SetActive(true);
			TractorStanding3.SetActive(true);
			TractorStanding3_1.SetActive(true);
			TractorStanding3_1_1.SetActive(true);
			TractorStanding3_1_2.SetActive(true);
			TractorStanding4.SetActive(true);
			TractorStanding4_1.SetActive(true);
			TractorStanding4_1_1.SetActive(true);
			TractorStanding4_1_2.SetActive(true);
			TractorStanding5.SetActive(true);
			TractorStanding5_1.SetActive(true);
			TractorStanding6.SetActive(true);
			TractorStanding6_1.SetActive(true);
			TractorStanding7.SetActive(true);
			TractorStanding7_1.SetActive(true);
			TractorStanding8.SetActive(true);
			TractorStanding8_1.SetActive(true);
			break;
		// Shows Tractor1 and hides the second parked group.
		case 1: 
			Tractor.SetActive(false);
			Tractor1.SetActive(true);
			Tractor2.SetActive(false);
			Tractor3.SetActive(false);
			Harvester1.SetActive(false);
			Harvester2.SetActive(false);
			Jeep1.SetActive(false);
			Jeep2.SetActive(false);
			
			TractorStanding1.SetActive(true);
			TractorStanding1_1.SetActive(true);
			TractorStanding2.SetActive(false);
			TractorStanding2_2.SetActive(false);
			TractorStanding3.SetActive(true);
			TractorStanding3_1.SetActive(true);
			TractorStanding3_1_1.SetActive(true);
			TractorStanding3_1_2.SetActive(true);
			TractorStanding4.SetActive(true);
			TractorStanding4_1.SetActive(true);
			TractorStanding4_1_1.SetActive(true);
			TractorStanding4_1_2.SetActive(true);
			TractorStanding5.SetActive(true);
			TractorStanding5_1.SetActive(true);
			TractorStanding6.SetActive(true);
			TractorStanding6_1.SetActive(true);
			TractorStanding7.SetActive(true);
			TractorStanding7_1.SetActive(true);
			TractorStanding8.SetActive(true);
			TractorStanding8_1.SetActive(true);
			break;
			
		// Shows Tractor2 and hides the third parked group, which has four objects rather than two.
		case 2: 
			Tractor.SetActive(false);
			Tractor1.SetActive(false);
			Tractor2.SetActive(true);
			Tractor3.SetActive(false);
			Harvester1.SetActive(false);
			Harvester2.SetActive(false);
			Jeep1.SetActive(false);
			Jeep2.SetActive(false);
			
			TractorStanding1.SetActive(true);
			TractorStanding1_1.SetActive(true);
			TractorStanding2.SetActive(true);
			TractorStanding2_2.SetActive(true);
			TractorStanding3.SetActive(false);
			TractorStanding3_1.SetActive(false);
			TractorStanding3_1_1.SetActive(false);
			TractorStanding3_1_2.SetActive(false);
			TractorStanding4.SetActive(true);
			TractorStanding4_1.SetActive(true);
			TractorStanding4_1_1.SetActive(true);
			TractorStanding4_1_2.SetActive(true);
			TractorStanding5.SetActive(true);
			TractorStanding5_1.SetActive(true);
			TractorStanding6.SetActive(true);
			TractorStanding6_1.SetActive(true);
			TractorStanding7.SetActive(true);
			TractorStanding7_1.SetActive(true);
			TractorStanding8.SetActive(true);
			TractorStanding8_1.SetActive(true);
			break;
			
		// Shows Tractor3 and hides the four objects of the fourth parked group.
		case 3: 
			Tractor.SetActive(false);
			Tractor1.SetActive(false);
			Tractor2.SetActive(false);
			Tractor3.SetActive(true);
			Harvester1.SetActive(false);
			Harvester2.SetActive(false);
			Jeep1.SetActive(false);
			Jeep2.SetActive(false);
			
			TractorStanding1.SetActive(true);
			TractorStanding1_1.SetActive(true);
			TractorStanding2.SetActive(true);
			TractorStanding2_2.SetActive(true);
			TractorStanding3.SetActive(true);
			TractorStanding3_1.SetActive(true);
			TractorStanding3_1_1.SetActive(true);
			TractorStanding3_1_2.SetActive(true);
			TractorStanding4.SetActive(false);
			TractorStanding4_1.SetActive(false);
			TractorStanding4_1_1.SetActive(false);
			TractorStanding4_1_2.SetActive(false);
			TractorStanding5.SetActive(true);
			TractorStanding5_1.SetActive(true);
			TractorStanding6.SetActive(true);
			TractorStanding6_1.SetActive(true);
			TractorStanding7.SetActive(true);
			TractorStanding7_1.SetActive(true);
			TractorStanding8.SetActive(true);
			TractorStanding8_1.SetActive(true);
			break;
			
		// Shows Harvester1 and hides the fifth parked group.
		case 4: 
			Tractor.SetActive(false);
			Tractor1.SetActive(false);
			Tractor2.SetActive(false);
			Tractor3.SetActive(false);
			Harvester1.SetActive(true);
			Harvester2.SetActive(false);
			Jeep1.SetActive(false);
			Jeep2.SetActive(false);
			
			TractorStanding1.SetActive(true);
			TractorStanding1_1.SetActive(true);
			TractorStanding2.SetActive(true);
			TractorStanding2_2.SetActive(true);
			TractorStanding3.SetActive(true);
			TractorStanding3_1.SetActive(true);
			TractorStanding3_1_1.SetActive(true);
			TractorStanding3_1_2.SetActive(true);
			TractorStanding4.SetActive(true);
			TractorStanding4_1.SetActive(true);
			TractorStanding4_1_1.SetActive(true);
			TractorStanding4_1_2.SetActive(true);
			TractorStanding5.SetActive(false);
			TractorStanding5_1.SetActive(false);
			TractorStanding6.SetActive(true);
			TractorStanding6_1.SetActive(true);
			TractorStanding7.SetActive(true);
			TractorStanding7_1.SetActive(true);
			TractorStanding8.SetActive(true);
			TractorStanding8_1.SetActive(true);
			break;
			
		// Shows Harvester2 and hides the sixth parked group.
		case 5: 
			Tractor.SetActive(false);
			Tractor1.SetActive(false);
			Tractor2.SetActive(false);
			Tractor3.SetActive(false);
			Harvester1.SetActive(false);
			Harvester2.SetActive(true);
			Jeep1.SetActive(false);
			Jeep2.SetActive(false);
			
			TractorStanding1.SetActive(true);
			TractorStanding1_1.SetActive(true);
			TractorStanding2.SetActive(true);
			TractorStanding2_2.SetActive(true);
			TractorStanding3.SetActive(true);
			TractorStanding3_1.SetActive(true);
			TractorStanding3_1_1.SetActive(true);
			TractorStanding3_1_2.SetActive(true);
			TractorStanding4.SetActive(true);
			TractorStanding4_1.SetActive(true);
			TractorStanding4_1_1.SetActive(true);
			TractorStanding4_1_2.SetActive(true);
			TractorStanding5.SetActive(true);
			TractorStanding5_1.SetActive(true);
			TractorStanding6.SetActive(false);
			TractorStanding6_1.SetActive(false);
			TractorStanding7.SetActive(true);
			TractorStanding7_1.SetActive(true);
			TractorStanding8.SetActive(true);
			TractorStanding8_1.SetActive(true);
			break;
			
		// Shows Jeep1 and hides the seventh parked group.
		case 6: 
			Tractor.SetActive(false);
			Tractor1.SetActive(false);
			Tractor2.SetActive(false);
			Tractor3.SetActive(false);
			Harvester1.SetActive(false);
			Harvester2.SetActive(false);
			Jeep1.SetActive(true);
			Jeep2.SetActive(false);
			
			TractorStanding1.SetActive(true);
			TractorStanding1_1.SetActive(true);
			TractorStanding2.SetActive(true);
			TractorStanding2_2.SetActive(true);
			TractorStanding3.SetActive(true);
			TractorStanding3_1.SetActive(true);
			TractorStanding3_1_1.SetActive(true);
			TractorStanding3_1_2.SetActive(true);
			TractorStanding4.SetActive(true);
			TractorStanding4_1.SetActive(true);
			TractorStanding4_1_1.SetActive(true);
			TractorStanding4_1_2.SetActive(true);
			TractorStanding5.SetActive(true);
			TractorStanding5_1.SetActive(true);
			TractorStanding6.SetActive(true);
			TractorStanding6_1.SetActive(true);
			TractorStanding7.SetActive(false);
			TractorStanding7_1.SetActive(false);
			TractorStanding8.SetActive(true);
			TractorStanding8_1.SetActive(true);
			break;
			
		// Shows Jeep2 and hides the eighth parked group.
		case 7: 
			Tractor.SetActive(false);
			Tractor1.SetActive(false);
			Tractor2.SetActive(false);
			Tractor3.SetActive(false);
			Harvester1.SetActive(false);
			Harvester2.SetActive(false);
			Jeep1.SetActive(false);
			Jeep2.SetActive(true);
			
			TractorStanding1.SetActive(true);
			TractorStanding1_1.SetActive(true);
			TractorStanding2.SetActive(true);
			TractorStanding2_2.SetActive(true);
			TractorStanding3.SetActive(true);
			TractorStanding3_1.SetActive(true);
			TractorStanding3_1_1.SetActive(true);
			TractorStanding3_1_2.SetActive(true);
			TractorStanding4.SetActive(true);
			TractorStanding4_1.SetActive(true);
			TractorStanding4_1_1.SetActive(true);
			TractorStanding4_1_2.SetActive(true);
			TractorStanding5.SetActive(true);
			TractorStanding5_1.SetActive(true);
			TractorStanding6.SetActive(true);
			TractorStanding6_1.SetActive(true);
			TractorStanding7.SetActive(true);
			TractorStanding7_1.SetActive(true);
			TractorStanding8.SetActive(false);
			TractorStanding8_1.SetActive(false);
			break;
		}

		// Handles up to six touches at once. Touches beyond the sixth are ignored.
		for (int i=0;i<6;i++) 
		{
			// GetTouch is read only for indexes below touchCount.
			if (Input.touchCount > i) {
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					
					MouseX = Input.GetTouch(i).position.x;
					MouseY = Input.GetTouch(i).position.y;
					// Casts from the touch point through cam. Only the nearest collider hit is
					// examined.
					Ray ray = cam.ScreenPointToRay (Input.GetTouch(i).position);
					RaycastHit hitClic;
					if (Physics.Raycast (ray, out hitClic)) {
						Debug.Log(hitClic.transform.name);
						
						// Tapping a vehicle selects its index. Each name is tested separately, and
						// a hit object has just one name, so at most one test matches.
						if (hitClic.transform.name == "Vehicle_Tractor_01") {
							TractorNumber = 0;
						}
						if (hitClic.transform.name == "Vehicle_Tractor_Digger_02") {
							TractorNumber = 1;
						}
						if (hitClic.transform.name == "Vehicle_Tractor_Classic_03") {
							TractorNumber = 2;
						}
						// The haybaler selects index 2, the same as the classic tractor.
						if (hitClic.transform.name == "Vehicle_Haybaler_01") {
							TractorNumber = 2;
						}
						if (hitClic.transform.name == "Vehicle_Tractor_New_04") {
							TractorNumber = 3;
						}
						// The plow selects index 3, the same as the new tractor.
						if (hitClic.transform.name == "Vehicle_Plow_01") {
							TractorNumber = 3;
						}
						if (hitClic.transform.name == "Vehicle_Harvester_Hay_01") {
							TractorNumber = 4;
						}
						if (hitClic.transform.name == "Vehicle_Harvester_01") {
							TractorNumber = 5;
						}
						if (hitClic.transform.name == "Vehicle_Farm_Flatbed_01") {
							TractorNumber = 6;
						}
						if (hitClic.transform.name == "Vehicle_Farm_Ute_03") {
							TractorNumber = 7;
						}

						// A hit on an object named "Camera" sounds the current vehicle. Each horn
						// is played only when it is not already playing, so repeated taps do not
						// restart it.
						if (hitClic.transform.name == "Camera") {
							switch(TractorNumber)
							{
							case 0: 
								if (Horn1.isPlaying == false) {
									Horn1.Play();
								}
								break;
							case 1: 
								// For index 1 the digger animation runs with the hydraulic sound.
								// Both start only when the animation is not already playing.
								if (!Tractor1.GetComponent<Animation>().IsPlaying("DiggerDig")) {
									Tractor1.GetComponent<Animation>().Play("DiggerDig");
									Hydraulic.Play();
								}
								break;
							case 2:
								if (Horn3.isPlaying == false) {
									Horn3.Play();
								}
								break;
							case 3:
								if (Horn1.isPlaying == false) {
									Horn1.Play();
								}
								break;
							case 4:
								if (Horn4.isPlaying == false) {
									Horn4.Play();
								}
								break;
							case 5:
								if (Horn4.isPlaying == false) {
									Horn4.Play();
								}
								break;
							case 6:
								if (Horn2.isPlaying == false) {
									Horn2.Play();
								}
								break;
							case 7:
								if (Horn2.isPlaying == false) {
									Horn2.Play();
								}
								break;
							}
						}
						
						// Any of the four cattle models plays one of the five cow clips.
						if (hitClic.transform.name == "SA_Animals_Bull_Black" || 
						    hitClic.transform.name == "SA_Animals_Cow_Brown" ||
						    hitClic.transform.name == "SA_Animals_Bull_Brown" ||
						    hitClic.transform.name == "SA_Animals_Cow_White") {
							// A float draw in the range 0 to 6. Each clip owns a slice of that
							// range. For example, 2.4 falls in the 2 to 3 slice and plays Cow3.
							RandomCowSound = Random.Range(0f, 6f);
							// Every branch requires all five cow clips to be silent, so a tap
							// while any cow clip is playing produces no new sound.
							if (RandomCowSound <= 1 && Cow1.isPlaying == false 
							    && Cow2.isPlaying == false && Cow3.isPlaying == false 
							    && Cow4.isPlaying == false && Cow5.isPlaying == false) {
								Cow1.Play();
							}
							if (RandomCowSound >= 1 && RandomCowSound <= 2 
							    && Cow1.isPlaying == false && Cow2.isPlaying == false 
							    && Cow3.isPlaying == false && Cow4.isPlaying == false 
							    && Cow5.isPlaying == false) {
								Cow2.Play();
							}
							if (RandomCowSound >= 2 && RandomCowSound <= 3 
							    && Cow1.isPlaying == false && Cow2.isPlaying == false 
							    && Cow3.isPlaying == false && Cow4.isPlaying == false 
							    && Cow5.isPlaying == false) {
								Cow3.Play();
							}
							if (RandomCowSound >= 3 && RandomCowSound <= 4 
							    && Cow1.isPlaying == false && Cow2.isPlaying == false 
							    && Cow3.isPlaying == false && Cow4.isPlaying == false 
							    && Cow5.isPlaying == false) {
								Cow4.Play();
							}
							// This slice spans 4 to 6, so Cow5 gets a third of the draws while
							// each other clip gets a sixth.
							if (RandomCowSound >= 4 && RandomCowSound <= 6 
							    && Cow1.isPlaying == false && Cow2.isPlaying == false 
							    && Cow3.isPlaying == false && Cow4.isPlaying == false 
							    && Cow5.isPlaying == false) {
								Cow5.Play();
							}
						}
						
						if (hitClic.transform.name == "SA_Animal_Horse_Black" || 
						    hitClic.transform.name == "SA_Animal_Horse_Brown" ||
						    hitClic.transform.name == "SA_Animal_Horse_Grey" ||
						    hitClic.transform.name == "SA_Animal_Horse_Buckskin" ||
						    hitClic.transform.name == "SA_Animal_Horse_Palomino") {
							// A draw in the range 0 to 2 picks Horse1 below 1 and Horse2 above 1,
							// and only when both horse clips are silent.
							RandomHorseSound = Random.Range(0f, 2f);
							if (RandomHorseSound <= 1 && Horse1.isPlaying == false 
							    && Horse2.isPlaying == false) {
								Horse1.Play();
							}
							if (RandomHorseSound >= 1 && RandomHorseSound <= 2 
							    && Horse1.isPlaying == false && Horse2.isPlaying == false) {
								Horse2.Play();
							}
						}
						
						if (hitClic.transform.name == "SA_Animal_Chick" || 
						    hitClic.transform.name == "SA_Animals_Rooster_Brown" ||
						    hitClic.transform.name == "SA_Animals_Chicken_Brown" ||
						    hitClic.transform.name == "SA_Animals_Chicken_White" ||
						    hitClic.transform.name == "SA_Animals_Rooster_Black") {
							// Same scheme as the cows: a draw from 0 to 6 split across five clips.
							RandomChickSound = Random.Range(0f, 6f);
							if (RandomChickSound <= 1 && Chick1.isPlaying == false 
							    && Chick2.isPlaying == false && Chick3.isPlaying == false 
							    && Chick4.isPlaying == false && Chick5.isPlaying == false) {
								Chick1.Play();
							}
							if (RandomChickSound >= 1 && RandomChickSound <= 2 
							    && Chick1.isPlaying == false && Chick2.isPlaying == false 
							    && Chick3.isPlaying == false && Chick4.isPlaying == false 
							    && Chick5.isPlaying == false) {
								Chick2.Play();
							}
							if (RandomChickSound >= 2 && RandomChickSound <= 3 
							    && Chick1.isPlaying == false && Chick2.isPlaying == false 
							    && Chick3.isPlaying == false && Chick4.isPlaying == false 
							    && Chick5.isPlaying == false) {
								Chick3.Play();
							}
							if (RandomChickSound >= 3 && RandomChickSound <= 4 
							    && Chick1.isPlaying == false && Chick2.isPlaying == false 
							    && Chick3.isPlaying == false && Chick4.isPlaying == false 
							    && Chick5.isPlaying == false) {
								Chick4.Play();
							}
							// As with Cow5, Chick5 takes the wider slice from 4 to 6.
							if (RandomChickSound >= 4 && RandomChickSound <= 6 
							    && Chick1.isPlaying == false && Chick2.isPlaying == false 
							    && Chick3.isPlaying == false && Chick4.isPlaying == false 
							    && Chick5.isPlaying == false) {
								Chick5.Play();
							}
						}
						
						// Same two-clip scheme as the horses, for a single goat model.
						if (hitClic.transform.name == "SA_Animals_Goat_White") {
							RandomGoatSound = Random.Range(0f, 2f);
							if (RandomGoatSound <= 1 && Goat1.isPlaying == false 
							    && Goat2.isPlaying == false) {
								Goat1.Play();
							}
							if (RandomGoatSound >= 1 && RandomGoatSound <= 2 
							    && Goat1.isPlaying == false && Goat2.isPlaying == false) {
								Goat2.Play();
							}
						}
						
						if (hitClic.transform.name == "SA_Animal_Pig") {
							// The value lies in [0, 4], one range a clip, as with the cows.
							RandomPigSound = Random.Range(0f, 4f);
							if (RandomPigSound <= 1 && Pig1.isPlaying == false 
							    && Pig2.isPlaying == false && Pig3.isPlaying == false 
							    && Pig4.isPlaying == false) {
								Pig1.Play();
							}
							if (RandomPigSound >= 1 && RandomPigSound <= 2 
							    && Pig1.isPlaying == false && Pig2.isPlaying == false 
							    && Pig3.isPlaying == false && Pig4.isPlaying == false) {
								Pig2.Play();
							}
							if (RandomPigSound >= 2 && RandomPigSound <= 3 
							    && Pig1.isPlaying == false && Pig2.isPlaying == false 
							    && Pig3.isPlaying == false && Pig4.isPlaying == false) {
								Pig3.Play();
							}
							if (RandomPigSound >= 3 && RandomPigSound <= 4 
							    && Pig1.isPlaying == false && Pig2.isPlaying == false 
							    && Pig3.isPlaying == false && Pig4.isPlaying == false) {
								Pig4.Play();
							}
						}
						
						if (hitClic.transform.name == "SA_Animals_Duck_White" || 
						    hitClic.transform.name == "SA_Animals_Duck_Green" || 
						    hitClic.transform.name == "SA_Animals_Duck_Brown") {
							// As with the pigs, one range a clip.
							RandomDuckSound = Random.Range(0f, 4f);
							if (RandomDuckSound <= 1 && Duck1.isPlaying == false 
							    && Duck2.isPlaying == false && Duck3.isPlaying == false 
							    && Duck4.isPlaying == false) {
								Duck1.Play();
							}
							if (RandomDuckSound >= 1 && RandomDuckSound <= 2 
							    && Duck1.isPlaying == false && Duck2.isPlaying == false 
							    && Duck3.isPlaying == false && Duck4.isPlaying == false) {
								Duck2.Play();
							}
							if (RandomDuckSound >= 2 && RandomDuckSound <= 3 
							    && Duck1.isPlaying == false && Duck2.isPlaying == false 
							    && Duck3.isPlaying == false && Duck4.isPlaying == false) {
								Duck3.Play();
							}
							if (RandomDuckSound >= 3 && RandomDuckSound <= 4 
							    && Duck1.isPlaying == false && Duck2.isPlaying == false 
							    && Duck3.isPlaying == false && Duck4.isPlaying == false) {
								Duck4.Play();
							}
						}
						
						if (hitClic.transform.name == "SA_Animals_Sheep_White" || 
						    hitClic.transform.name == "SA_Animals_Sheep_Black") {
							// As with the pigs, one range a clip.
							RandomSheepSound = Random.Range(0f, 4f);
							if (RandomSheepSound <= 1 && Sheep1.isPlaying == false 
							    && Sheep2.isPlaying == false && Sheep3.isPlaying == false 
							    && Sheep4.isPlaying == false) {
								Sheep1.Play();
							}
							if (RandomSheepSound >= 1 && RandomSheepSound <= 2 
							    && Sheep1.isPlaying == false && Sheep2.isPlaying == false 
							    && Sheep3.isPlaying == false && Sheep4.isPlaying == false) {
								Sheep2.Play();
							}
							if (RandomSheepSound >= 2 && RandomSheepSound <= 3 
							    && Sheep1.isPlaying == false && Sheep2.isPlaying == false 
							    && Sheep3.isPlaying == false && Sheep4.isPlaying == false) {
								Sheep3.Play();
							}
							if (RandomSheepSound >= 3 && RandomSheepSound <= 4 
							    && Sheep1.isPlaying == false && Sheep2.isPlaying == false 
							    && Sheep3.isPlaying == false && Sheep4.isPlaying == false) {
								Sheep4.Play();
							}
						}
					}
				}
			}
			
			// Runs when any one touch ends, even if other touches are still held. It stops every
			// particle system and returns the motor sound to its idle level.
			if (Input.touchCount > i) {
				if (Input.GetTouch(i).phase == TouchPhase.Ended) {
					MouseX = 0f;
					MouseY = 0f;
					// Each system is stopped only when it is playing. The checks cover all eight
					// vehicles, not only the one shown.
					if (Harvester1Particles.isPlaying) {
						Harvester1Particles.Stop();
					}
					if (Harvester2Particles.isPlaying) {
						Harvester2Particles.Stop();
					}
					
					if (TractorParticles.isPlaying) {
						TractorParticles.Stop();
					}
					
					if (Tractor1Particles.isPlaying) {
						Tractor1Particles.Stop();
					}
					if (Tractor2Particles.isPlaying) {
						Tractor2Particles.Stop();
					}
					if (Tractor3Particles.isPlaying) {
						Tractor3Particles.Stop();
					}
					if (Jeep1Particles.isPlaying) {
						Jeep1Particles.Stop();
					}
					if (Jeep2Particles.isPlaying) {
						Jeep2Particles.Stop();
					}
					
					// The idle motor values, lower than the 0.5 pitch and 0.25 volume set while
					// driving.
					Motor1.pitch = 0.22f;
					Motor1.volume = 0.1f;
				}
			}
		}
	}
}
