/*
 * Spear projectile. Each time it is enabled it resets its speed to 15, finds the object tagged
 * Player and faces that position. It then moves straight along its own forward axis every frame
 * without aiming again. Hitting the player spawns blood, triggers a hit effect and applies damage,
 * and any collision destroys the spear.
 */
using UnityEngine;

public class SpearHandler : MonoBehaviour {

    private Transform mt_player;
    private Rigidbody rgb_spear;
    private float mf_bulletSpeed;
    public GameObject prefab_sharkBlood;
    private Vector3 mv_lastKnownPosi;
    private SharkHandler mscript_effect;

    void OnEnable() {
            mf_bulletSpeed = 15.0f;
            PlayerDirection();
    }

    void PlayerDirection() {
        mt_player = GameObject.FindGameObjectWithTag("Player").transform;
        mv_lastKnownPosi = mt_player.position;
        transform.LookAt(mv_lastKnownPosi);
    }

  
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        
        transform.Translate(Vector3.forward * Time.deltaTime * mf_bulletSpeed);
    }

    void OnTriggerEnter(Collider _enterTrig) {
    }

    void OnCollisionEnter(Collision _enterCol) {
        if (_enterCol.gameObject.tag == "Player")
        {
            Instantiate(prefab_sharkBlood, _enterCol.contacts[0].point, Quaternion.identity);
            // HitEffect is sent to the player's first child, so the player object needs at least
            // one child.
            _enterCol.gameObject.transform.GetChild(0).SendMessage("HitEffect");

            SharkHandler.staticscript_sharkHdlr.DamageTaken(e_TYPES_OF_FISH.FISH_SPEAR_4);
            Destroy(this.gameObject);
        }
        else 
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Overrides the speed set in OnEnable, so it has to be called after enabling; enabling again
    /// resets the speed to 15.
    /// </summary>
    public void InitializeBulletSpeed(float _spearSpeed)
    {
        mf_bulletSpeed = _spearSpeed;
        Debug.Log("Bullet Speed: " + mf_bulletSpeed);
    }
}
