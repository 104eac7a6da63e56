/*
 * A bomb that falls 0.256 units every frame and ends in one of three ways: it is removed outside
 * the field, it bursts on the ground band, or it hits the player. A hit needs x between -5.5 and
 * -3.79 and a y band that depends on Player2D.isJump. The band is 3.0 to 3.29 when the player is
 * standing and 4.2 to 4.49 when jumping, and no hit happens while isSpecial is set. Both bursts
 * need a Player2D found at Start.
 */
using UnityEngine;

public class FlyingEnemyBomb : MonoBehaviour
{

    public GameObject BombEffectPrefabGround;
    public GameObject BombEffectPrefabPlayer;

    Player2D player;

    Transform tf;

    void Start()
    {

        tf = transform;

        // Find GameObject by Name
        GameObject gp = GameObject.Find("Player");
        if (gp)
        {
            // Get Component
            player = gp.GetComponent<Player2D>();
        }
    }

    void InstatitionEffectGround()
    {
        if (BombEffectPrefabGround && player)
        {
            Instantiate(BombEffectPrefabGround, this.transform.position, Quaternion.identity);
            // Destroying the bomb once it bursts on the ground means one effect a bomb.
            Destroy(this.gameObject);
        }
               
    }

    void InstatitionEffectDamagePlayer()
    {
        if (BombEffectPrefabPlayer && player)
        {
            Instantiate(BombEffectPrefabPlayer, this.transform.position, Quaternion.identity);
            player.gameObject.SendMessage("Damage", SendMessageOptions.DontRequireReceiver);
            Destroy(this.gameObject);

        }
    }

    void DestroyBomb()
    {
        if(player)
        {
            Destroy(this.gameObject);
        }
    }


    void UpdateMovement()
    {
        // Each band is 0.29 tall, which is wider than this 0.256 step, so a falling bomb always
        // lands inside each band on at least one frame.
        float delta = 0.256f;

        tf.position += new Vector3(0, -delta, 0);
    }

    void Update()
    {

        UpdateMovement();

        // Below -0.29 the bomb is removed with no effect; this catches bombs whose ground burst
        // was skipped for lack of a prefab or player.
        if(tf.position.x < -10 || tf.position.y<-0.29f)
        {
            Destroy(this.gameObject);
        }

        // The ground band is [-0.29, 0); the ground burst destroys the bomb, so it fires once per
        // bomb.
        if (tf.position.y >= -0.29f && tf.position.y < 0.0f) InstatitionEffectGround();

        if (player == null) return;

        if (player)
        {
            if (Player2D.isJump == false)
            {
                if (this.transform.position.y > 3.0f && this.transform.position.y < 3.29f)
                {
                    if (this.transform.position.x > -5.5f && this.transform.position.x < -3.79f)
                    {
                        if (Player2D.isSpecial == false)
                        {
                            InstatitionEffectDamagePlayer();
                        }
                    }
                }
            }
            else
            {
                if (this.transform.position.y > 4.2f && this.transform.position.y < 4.49f)
                {
                    if (this.transform.position.x > -5.5f && this.transform.position.x < -3.79f)
                    {
                        if (Player2D.isSpecial == false)
                        {
                            InstatitionEffectDamagePlayer();
                        }
                    }
                }

            }
        }
    }
}
