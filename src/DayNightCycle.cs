/*
 * Drives a day-night cycle from the direction of the Light on this object. Each frame the dot
 * product of the light's forward with world down is remapped to 0..1. That value sets light and
 * ambient intensity, gradient colours, fog and the skybox _AtmosphereThickness, and the light
 * keeps rotating at a day or night speed. Crossing the 0.2 threshold switches the lighthouse, the
 * boat lights and the stars. The stars are shown or hidden by sliding their particle system
 * vertically by fadeHeight, and they are kept above the boat.
 */
using System.Collections;
using UnityEngine;

public class DayNightCycle : Singleton<DayNightCycle> {

    [Header("Stars")]
    public ParticleSystem starSystem;
    private Transform stars;
    private float normalStarsY;
    private ParticleSystem.Particle[] starParticles;
    public float fadeTime = 6;
    public float fadeHeight = 1500;

    [Header("Mouvement value")]
    public Gradient NightDayColor;
    public float MaxIntensity = 3;
    public float MinIntensity;
    public float MinPoint = -0.2f;
    public float MaxAmbient = 1;
    public float MinAmbient;
    public float MinAmbientPoint = -0.2f;

    public Gradient NightDayFogColor;
    public AnimationCurve FogDensityCurve;
    public float FogScale = 1;

    public float DayAtmosphereThickness = 0.4f;
    public float NightAtmosphereThickness = 0.87f;

    public Vector3 DayRotateSpeed;
    public Vector3 NightRotateSpeed;

    [HideInInspector]
    public float Hour;

    //private refs
    private Light MainLight;
    private Material SkyMat;
    private bool isChanging;
    [HideInInspector]
    public float dot; //fais rotation Jour nuit

    private void Start() {
        MainLight = GetComponent<Light>();
        SkyMat = RenderSettings.skybox;
        stars = starSystem.transform;
        normalStarsY = stars.position.y;
        // The stars start raised by fadeHeight, which is the hidden position that StarApparition
        // lowers them from.
        stars.position = new Vector3(stars.position.x, normalStarsY + fadeHeight, stars.position.z);
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.L)) {
            Debug.Log("Fade");
            StartCoroutine(StarFade());
        }

        //variation light
        float _Range = 1 - MinPoint; //-0.2 car la lumière peut aller plus basse y que 0 sur le soleil la lumier existe encore

        // Worked numbers: with MinPoint -0.2 the range is 1.2. A light pointing straight down
        // gives (1+0.2)/1.2 = 1, a horizontal light gives 0.2/1.2 ≈ 0.17, and anything below -0.2
        // clamps to 0.
        dot = Mathf.Clamp01((Vector3.Dot(MainLight.transform.forward, Vector3.down) - MinPoint) / _Range); //recupere le dot de la lumiere par rapport au bas
        float _Intensity = (MaxIntensity - MinIntensity) * dot + MinIntensity; //calcul d'une valeur en fonction du dot
        MainLight.intensity = _Intensity;

        //ambiant
        _Range = 1 - MinAmbientPoint;

        // dot is overwritten with the ambient remap. This second value is the one that the
        // colours, fog, skybox, the day test and LightHouse.Rotate use.
        dot = Mathf.Clamp01((Vector3.Dot(MainLight.transform.forward, Vector3.down) - MinAmbientPoint) / _Range);
        _Intensity = (MaxAmbient - MinAmbient) * dot + MinAmbient;
        RenderSettings.ambientIntensity = _Intensity;

        //Color truc
        MainLight.color = NightDayColor.Evaluate(dot);
        RenderSettings.ambientLight = MainLight.color;

        RenderSettings.fogColor = NightDayFogColor.Evaluate(dot);
        RenderSettings.fogDensity = FogDensityCurve.Evaluate(dot) * FogScale;

        //skybox
        _Intensity = (DayAtmosphereThickness - NightAtmosphereThickness) * dot + NightAtmosphereThickness;

        SkyMat.SetFloat("_AtmosphereThickness", _Intensity);

        // Day is called every frame, and isChanging makes each switch between day and night take
        // effect once per crossing.
        if (dot > 0.2f) {
            transform.Rotate(DayRotateSpeed * Time.deltaTime);
            Day(true);
        }
        else {
            transform.Rotate(NightRotateSpeed * Time.deltaTime);
            Day(false);
        }

        // Hour is the raw dot product in -1..1, not the remapped value; GetCurrentFish compares
        // each fish's spawnHour against it.
        Hour = Vector3.Dot(MainLight.transform.forward, Vector3.down);
        // The stars follow the boat on X and Z only, so their current fade height is kept.
        stars.position = new Vector3(BoatController.Self().transform.position.x, stars.position.y, BoatController.Self().transform.position.z);
    }

    void Day(bool isDay) {
        // isChanging is true while the night objects are switched on.
        if (!isChanging && !isDay) {
            LightHouse.Self().lightHouse.SetActive(true);
            BoatController.Self().boatLights.SetActive(true);
            StartCoroutine(LightHouse.Self().Rotate());
            StartCoroutine(StarApparition());
            isChanging = true;
        }
        else if (isChanging && isDay) {
            // This stops every coroutine on LightHouse, which ends its Rotate loop.
            LightHouse.Self().StopAllCoroutines();
            LightHouse.Self().lightHouse.SetActive(false);
            BoatController.Self().boatLights.SetActive(false);
            isChanging = false;
            StartCoroutine(StarFade());
        }
    }

    IEnumerator StarApparition() {
        float progress = 1;
        // progress runs from 1 down to 0 over fadeTime seconds and lowers the stars from the
        // raised height to the normal one; at 60 fps with fadeTime 6, each step is about 0.0028.
        // Lerp clamps, so overshooting below 0 still lands at the normal height.
        while (progress > 0) {
            progress -= Time.deltaTime / fadeTime;
            stars.position = new Vector3(stars.position.x, Mathf.Lerp(normalStarsY, normalStarsY + fadeHeight, progress), stars.position.z);
            yield return new WaitForSeconds(0);
        }
    }

    IEnumerator StarFade() {
        float progress = 0;
        while (progress < 1) {
            progress += Time.deltaTime / fadeTime;
            stars.position = new Vector3(stars.position.x, Mathf.Lerp(normalStarsY, normalStarsY + fadeHeight, progress), stars.position.z);
            yield return new WaitForSeconds(0);
        }
    }
}
