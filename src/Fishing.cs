using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Zone is serialized so that each zone's list of fish can be set in the inspector.
/// </summary>
[System.Serializable]
public class Zone
{
    /// <summary>
    /// GetCurrentFish reads element 0 first, so each zone needs at least one fish.
    /// </summary>
    public Poisson[] poissons;
}

public class Fishing : Singleton<Fishing>
{

    public GameObject textNoNets;
    public Text badNetText;
    public Zone[] zones;
    public int currentZonePeche;
    /// <summary>
    /// SECTION FILET
    /// </summary>
    public GameObject Net;
    public GameObject SpawnFish;
    public Image NetBar;
    public Image NetBarBack;
    public float NetInWaterPos;
    public float FallSpeed;
    public float Sensivity;
    public float MaxFishTime = 4;
    [HideInInspector]
    public float CurrentFish;
    public float MaxFish;
    public List<Poisson> Onboardfish = new List<Poisson>();
    /// <summary>
    /// SECTION PRIVEE
    /// </summary>
    private float InitNetPos;
    private bool NetIsDown = true;
    private Poisson fishToInst;
    private int netInWater;



    // Start is called before the first frame update

    void Start()
    {
        // The resting height of the net is taken at start; NetUp raises the net back to this
        // height.
        InitNetPos = Net.transform.localPosition.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (NetBar.IsActive())
        {
            // Fill runs from 0 to 1 as CurrentFish climbs to MaxFish. MaxFish is only set when a
            // net is lowered.
            NetBar.fillAmount = (CurrentFish/MaxFish);
        }

        if (Input.GetButtonDown("Fishing")) //si le joueur peche et qu'il a des filets 
        {
            // The count is checked for the selected net when it is lowered. A net with zero stock
            // shows the no-net message instead of fishing; a net already out can still be raised.
            if (!NetIsDown || PlayerManager.Self().netCount[PlayerManager.Self().currentNet] > 0)
            {
                // NetIsDown is true while the net is stowed, so pressing the button lowers it;
                // otherwise the press raises it once it is in the water, and is ignored while it
                // moves or unloads.
                if (NetIsDown) //si le filet est en bas
                {
                    netInWater = PlayerManager.Self().currentNet;
                    MaxFish = PlayerManager.Self().nets[PlayerManager.Self().currentNet].capacity;
                    StartCoroutine(NetDown());//il peche 
                }
                else if (Net.transform.localPosition.y <= NetInWaterPos)
                {
                    StartCoroutine(NetUp());
                }
            }
            else
            {
                StartCoroutine(NoNet());
            }

        }
    }

    /// <summary>
    /// PECHE
    /// </summary>

    IEnumerator NoNet()
    {
        textNoNets.SetActive(true);
        yield return new WaitForSeconds(2);
        textNoNets.SetActive(false);
    }

    IEnumerator NetDown()
    {
        fishToInst = GetCurrentFish(); // recuperer le poisson de la zone courante selon l'heure

        // The fish picked for the zone and hour must fit one of the net's catchable sizes, or the
        // net comes straight back up.
        if (PlayerManager.Self().nets[PlayerManager.Self().currentNet].catchableSizes.Contains(fishToInst.size)) //regarde si la taille du poisson est autorisé pour le filet
        {
            NetBarBack.enabled = true;
            NetBar.enabled = true;

            NetIsDown = false;
            // The net drops a fixed FallSpeed each frame, so the drop speed depends on the frame
            // rate.
            while (Net.transform.localPosition.y > NetInWaterPos)
            {
                Net.transform.Translate(-Net.transform.up * FallSpeed);//le filet descent 
                yield return 0;
            }
            // FishNow is started by name so that NetUp can stop it by name with StopCoroutine.
            StartCoroutine("FishNow"); //commence a pecher les poissons 
        }
        else
        {
            // Any earlier fade is stopped first, so two messages never fight over the text colour.
            StopCoroutine("BadNetMessage");
            StartCoroutine("BadNetMessage");
            StartCoroutine(NetUp());
        }

    }

    public IEnumerator BadNetMessage()
    {
        Color textColor = Color.red;
        textColor.a = 1;
        badNetText.color = textColor;
        badNetText.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        while (textColor.a > 0)
        {
            // Alpha goes from 1 to 0 over about two seconds after the two-second hold.
            textColor.a -= Time.deltaTime / 2;
            badNetText.color = textColor;
            yield return new WaitForSeconds(0);
        }
    }

    IEnumerator NetUp()
    {
        NetBarBack.enabled = false;
        NetBar.enabled = false;

        StopCoroutine("FishNow");
        while (Net.transform.localPosition.y < InitNetPos)
        {
            Net.transform.Translate(Net.transform.up * FallSpeed);//monte le filet
            yield return 0;
        }
        // One copy of the current fish type is spawned per unit caught, 0.1 s apart, so they do
        // not overlap on spawn.
        if (CurrentFish != 0)//spawn des poissons pêchés dans le bateau
        {
            for (int i = 0; i < CurrentFish; i++)
            {
                yield return new WaitForSeconds(0.1f);
                Poisson spawnedFish = Instantiate(fishToInst, SpawnFish.transform.position, SpawnFish.transform.rotation);
                // The boat velocity is divided by the boat mass and multiplied by the fish mass.
                spawnedFish.body.velocity = BoatController.Self().body.velocity / BoatController.Self().body.mass * spawnedFish.body.mass;
                Onboardfish.Add(spawnedFish);

            }
            UIManager.Self().FishCount();
            CurrentFish = 0;
            NetIsDown = true;
        }
        else
        {
            NetIsDown = true;
        }
        UIManager.Self().NetManager();
    }

    IEnumerator FishNow()
    {
        while (CurrentFish <= MaxFish && !NetIsDown)
        {
            // The wait is inverse to the boat's squared speed, so a faster boat catches faster. At
            // speed 2 with Sensivity 8 the wait is 2 s. A stopped boat gives infinity, which
            // MaxFishTime caps.
            float _Wait = (1f / BoatController.Self().body.velocity.sqrMagnitude) * Sensivity;
            if (_Wait > MaxFishTime)
            {
                _Wait = MaxFishTime;
            }
            yield return new WaitForSeconds(_Wait);
            CurrentFish++;
        }

        // The loop ends past capacity when CurrentFish reaches MaxFish+1. The overfilled net, the
        // one that was lowered, is used up unless it is net 0, and the catch is lost.
        if (CurrentFish > MaxFish)
        {
            if (netInWater != 0)
            {
                PlayerManager.Self().netCount[netInWater]--;//enleve un filet 
            }
            CurrentFish = 0;
            StartCoroutine("NetUp");// remonte le filet 

        }

    }

    /// <summary>
    /// The fish picked is the one whose spawnHour is closest to Hour. On a tie the earlier entry
    /// wins, because the test uses a strict less-than.
    /// </summary>
    private Poisson GetCurrentFish()//renvoie le poisson le plus proche de l'heure actuelle
    {
        Poisson _Poisson = zones[currentZonePeche].poissons[0];
        float _Gap = Mathf.Abs(_Poisson.spawnHour - DayNightCycle.Self().Hour);


        foreach (Poisson _Candidate in zones[currentZonePeche].poissons)
        {
            float _NewGap = Mathf.Abs(_Candidate.spawnHour - DayNightCycle.Self().Hour);

            if (_NewGap < _Gap)
            {
                _Poisson = _Candidate;
                _Gap = _NewGap;
            }
        }

        return _Poisson;
    }
}
