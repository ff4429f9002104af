/*
 * Holds the player's health, gold, net stock and respawn pose. Terrain hits and shark bites go
 * through Damages. At zero hp, Death fades the screen, returns the boat to its starting pose,
 * refills hp, keeps 90% of the gold, drops the catch and resets the fishing zone to 0. nets and
 * netCount are parallel arrays indexed by currentNet, which is chosen with the number buttons or
 * cycled with Switch Net.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Net
{
    public Sprite netSprite;
    public string netType;
    public int[] catchableSizes;
    public float capacity = 20;
    public int price = 40;
}

public class PlayerManager : Singleton<PlayerManager> {

    public Image FadeImage;

    public float gold;
    public float CollisionsDamages = 10;
    public float FadeSpeed = 0.2f;

    private Vector3 respawnPos;
    private Quaternion respawnRot;
    [HideInInspector]
    public int engineLvl;
    [HideInInspector]
    public int hullLvl;
    [Header("HP")]
    public float hpMax = 150f;
    [HideInInspector]
    public bool isDead;
    public float currentHp;
    public int multiplicateurHp = 2;
    [Header("Nets")]
    public Net[] nets;
    public int currentNet;
    public int[] netCount;
    [Header("Fishs")]
    public Text fishNbText;
    [Header("Death Screen")]
    public GameObject deathPanel;

    private void Awake() {
        currentHp = hpMax;
        respawnPos = transform.position;
        respawnRot = transform.rotation;
        // netCount is sized to match nets, and only net 0 starts with stock; FishNow never lowers
        // net 0, so it cannot run out.
        netCount = new int[nets.Length];
        netCount[0] = 1;
        UIManager.Self().NetManager();
    }

    public static void Pay(int cost) {
        Self().gold -= cost;
        UIManager.Self().OnPaying();
    }

    public void Damages(int damage) {
        currentHp -= damage;
        UIManager.Self().HpModifier();
        // Hits that land during the death fade still lower hp, but Death starts only once.
        if (currentHp <= 0 && !isDead) {
            isDead = true;
            StartCoroutine("Death");
        }
    }

    IEnumerator Death()
    {
        // Vector3.zero is the no-target value in Squale.Update, so this stops every shark from
        // chasing during the fade.
        foreach (var squale in SqualeManager.Self().list) { squale.TargetTransformPos = Vector3.zero; }
        FadeImage.gameObject.SetActive(true);
        // The fade adds 0.01 alpha per step, so it takes 100 steps; with FadeSpeed 0.2 that is
        // about 20 seconds each way.
        while (FadeImage.color.a < 1) {
            Color newColor = FadeImage.color;
            newColor.a += 0.01f;
            FadeImage.color = newColor;
            yield return new WaitForSeconds(FadeSpeed);
        }

        transform.position = respawnPos;
        transform.rotation = respawnRot;
        currentHp = hpMax;
        UIManager.Self().HpModifier();

        // gold is a float, so 155 becomes 139.5.
        gold *= 0.9f; //perd 10% de l'argent

        UIManager.Self().OnPaying();

        // ToArray walks a copy of the list while the fish objects are destroyed.
        foreach (var fish in Fishing.Self().Onboardfish.ToArray()) {
            Destroy(fish.gameObject);
        }
        Fishing.Self().Onboardfish.Clear();
        UIManager.Self().FishCount();
        UIManager.Self().ZoneChange(0);
        Fishing.Self().currentZonePeche = 0;

        while (FadeImage.color.a > 0) {
            Color newColor = FadeImage.color;
            newColor.a -= 0.01f;
            FadeImage.color = newColor;
            yield return new WaitForSeconds(FadeSpeed);
        }

        FadeImage.gameObject.SetActive(false);
        isDead = false;
    }

    private void Update()
    {
        if(Input.GetButtonDown("NetBase"))
        {
            currentNet = 0;
            UIManager.Self().NetManager();
        }
        if (Input.GetButtonDown("Net1"))
        {
            currentNet = 1;
            UIManager.Self().NetManager();
        }
        if (Input.GetButtonDown("Net2"))
        {
            currentNet = 2;
            UIManager.Self().NetManager();
        }
        if (Input.GetButtonDown("Net3"))
        {
            currentNet = 3;
            UIManager.Self().NetManager();
        }
        if (Input.GetButtonDown("Net4"))
        {
            currentNet = 4;
            UIManager.Self().NetManager();
        }

        //passe au filet suivant
        if (Input.GetButtonDown("Switch Net"))
        {
            // Cycling wraps from the last net back to net 0.
            if (currentNet == nets.Length - 1)
            {
                currentNet = 0;
                UIManager.Self().NetManager();
            }
            else
            {
                currentNet++;
                UIManager.Self().NetManager();
            }
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.CompareTag("Terrain"))
        {
            // Damage is CollisionsDamages times the squared impact speed: at 10 and 1 m/s it is 10
            // and applies; at 0.7 m/s it is 4.9, truncated to 4, and is ignored.
            var damage = (int)(CollisionsDamages*col.relativeVelocity.sqrMagnitude);
            if(damage>5)
            {
                Damages(damage);
            }
        }
        
    }

}
