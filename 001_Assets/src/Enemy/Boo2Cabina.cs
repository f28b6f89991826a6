/*
 * Drives a turret cabin that aims at and fires on a target. While active and alive, each frame
 * within 10 units it casts a line from the cabin to the object tagged "PlayerWeapon". If the first
 * collider hit is named "1" to "26", that number goes into the animator float "rotacion". BossOn
 * starts a self-rescheduling timer: each Disparar reads "rotacion" back, spawns a bullet at the
 * matching muzzle point when the target is within 8 units, and schedules the next shot. EnemyDead
 * stops both the aiming and the firing chain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Boo2Cabina : MonoBehaviour
{
    /// <summary>
    /// Gates aiming in Update; BossOn sets it, and Awake forces it false in the scene named "Nivel
    /// 2".
    /// </summary>
    public bool bossOn;
    public Transform player;
    private Animator cabinaAnimador;
    private float rotacion;
    public GameObject bulletCanion;
    /// <summary>
    /// Muzzle points are indexed by rotacion minus one; a rotacion of 26 reads element 25, so all
    /// 26 cases need 26 entries here.
    /// </summary>
    public Transform[] instBullet;
    private bool enemyDead;
    void Awake ()
    {
        enemyDead = false;
        // Only the active scene's name is checked; in any other scene bossOn keeps its Inspector
        // value, so the cabin may aim from the start, though it fires only after receiving BossOn.
        if (SceneManager.GetActiveScene().name == "Nivel 2")
        {
            bossOn = false;
        }
        // The aim target is the object tagged "PlayerWeapon", not "Player"; the result is
        // dereferenced at once, so such an object must exist when this Awake runs.
        player = GameObject.FindWithTag("PlayerWeapon").transform;
        cabinaAnimador = GetComponent<Animator>();
    }
    void Update ()
    {
        if (bossOn && !enemyDead)
        {
            comprobarPlayerView();
        }
    }
    //************************************spawn del boss boo**********************************
    void BossOn ()
    {
        // bossOn is set before the first shot is scheduled, so the cabin is already aiming during
        // the wait for that shot.
        bossOn = true;
        InstanciarBala();
    }

    void InstanciarBala ()
    {
        // Seconds until the next shot: normal play draws from 3.5 to 4.5, easy mode from 4 to 6,
        // so easy mode fires roughly every 5 s instead of every 4 s.
        float bulletRandom;
        if (!VariablesGlobales.easy)
        {
            bulletRandom = Random.Range(3.5f, 4.5f);
        }
        else
        {
            bulletRandom = Random.Range(4f, 6f);
        }
        // Disparar calls InstanciarBala again at its end; this one-shot Invoke pair is the whole
        // firing loop, with no repeating timer.
        Invoke("Disparar", bulletRandom);
    }
    void Disparar ()
    {
        // After EnemyDead, a pending Disparar does nothing, and because the reschedule sits inside
        // this block the loop ends there.
        if (!enemyDead)
        {
            // The angle is the value comprobarPlayerView wrote to the animator; the cast
            // truncates, so 7.0 becomes 7 and fires from instBullet[6], and values outside 1 to 26
            // match no case and spawn nothing.
            float anguloDisparo = cabinaAnimador.GetFloat("rotacion");
            int anguloDisparoInt = (int)anguloDisparo;
            // Firing range is 8 units while aiming works up to 10, so between 8 and 10 the cabin
            // tracks the target but skips the shot.
            if (Vector2.Distance(transform.position, player.position) < 8)
            {
                switch (anguloDisparoInt)
                {
                    case 1:
                        Instantiate(bulletCanion, instBullet[0].position, Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(bulletCanion, instBullet[1].position, Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(bulletCanion, instBullet[2].position, Quaternion.identity);
                        break;
                    case 4:
                        Instantiate(bulletCanion, instBullet[3].position, Quaternion.identity);
                        break;
                    case 5:
                        Instantiate(bulletCanion, instBullet[4].position, Quaternion.identity);
                        break;
                    case 6:
                        Instantiate(bulletCanion, instBullet[5].position, Quaternion.identity);
                        break;
                    case 7:
                        Instantiate(bulletCanion, instBullet[6].position, Quaternion.identity);
                        break;
                    case 8:
                        Instantiate(bulletCanion, instBullet[7].position, Quaternion.identity);
                        break;
                    case 9:
                        Instantiate(bulletCanion, instBullet[8].position, Quaternion.identity);
                        break;
                    case 10:
                        Instantiate(bulletCanion, instBullet[9].position, Quaternion.identity);
                        break;
                    case 11:
                        Instantiate(bulletCanion, instBullet[10].position, Quaternion.identity);
                        break;
                    case 12:
                        Instantiate(bulletCanion, instBullet[11].position, Quaternion.identity);
                        break;
                    case 13:
                        Instantiate(bulletCanion, instBullet[12].position, Quaternion.identity);
                        break;
                    case 14:
                        Instantiate(bulletCanion, instBullet[13].position, Quaternion.identity);
                        break;
                    case 15:
                        Instantiate(bulletCanion, instBullet[14].position, Quaternion.identity);
                        break;
                    case 16:
                        Instantiate(bulletCanion, instBullet[15].position, Quaternion.identity);
                        break;
                    case 17:
                        Instantiate(bulletCanion, instBullet[16].position, Quaternion.identity);
                        break;
                    case 18:
                        Instantiate(bulletCanion, instBullet[17].position, Quaternion.identity);
                        break;
                    case 19:
                        Instantiate(bulletCanion, instBullet[18].position, Quaternion.identity);
                        break;
                    case 20:
                        Instantiate(bulletCanion, instBullet[19].position, Quaternion.identity);
                        break;
                    case 21:
                        Instantiate(bulletCanion, instBullet[20].position, Quaternion.identity);
                        break;
                    case 22:
                        Instantiate(bulletCanion, instBullet[21].position, Quaternion.identity);
                        break;
                    case 23:
                        Instantiate(bulletCanion, instBullet[22].position, Quaternion.identity);
                        break;
                    case 24:
                        Instantiate(bulletCanion, instBullet[23].position, Quaternion.identity);
                        break;
                    case 25:
                        Instantiate(bulletCanion, instBullet[24].position, Quaternion.identity);
                        break;
                    case 26:
                        Instantiate(bulletCanion, instBullet[25].position, Quaternion.identity);
                        break;
                    default:
                        break;
                }
            }
            // Rescheduled whether or not a bullet spawned, so the timer keeps running while the
            // target is out of range.
            InstanciarBala();
        }

    }
    void comprobarPlayerView ()
    {
        // Beyond 10 units no cast is made and rotacion keeps its last value.
        if (Vector2.Distance(transform.position, player.position) < 10)
        {
            RaycastHit hit;
            // Bit 13 is set and then inverted, so the cast considers every layer except layer 13.
            LayerMask lineCast = 1 << 13;
            lineCast = ~lineCast;
            // This is a 3D physics linecast, so only 3D colliders on the allowed layers count; hit
            // receives the first one along the line from cabin to target.
            if (Physics.Linecast(transform.position, player.position, out hit, lineCast))
            {
                if (!enemyDead)
                {
                    Debug.DrawLine(transform.position, hit.point, Color.red);
                    // The first collider's name carries the aim sector: names "1" to "26" become
                    // the same number in rotacion, and any other name leaves rotacion unchanged.
                    switch (hit.collider.name)
                    {
                        case "1":
                            cabinaAnimador.SetFloat("rotacion", 1);
                            break;
                        case "2":
                            cabinaAnimador.SetFloat("rotacion", 2);
                            break;
                        case "3":
                            cabinaAnimador.SetFloat("rotacion", 3);
                            break;
                        case "4":
                            cabinaAnimador.SetFloat("rotacion", 4);

                            break;
                        case "5":
                            cabinaAnimador.SetFloat("rotacion", 5);
                            break;
                        case "6":
                            cabinaAnimador.SetFloat("rotacion", 6);

                            break;
                        case "7":
                            cabinaAnimador.SetFloat("rotacion", 7);
                            break;
                        case "8":
                            cabinaAnimador.SetFloat("rotacion", 8);

                            break;
                        case "9":
                            cabinaAnimador.SetFloat("rotacion", 9);
                            break;
                        case "10":
                            cabinaAnimador.SetFloat("rotacion", 10);

                            break;
                        case "11":
                            cabinaAnimador.SetFloat("rotacion", 11);
                            break;
                        case "12":
                            cabinaAnimador.SetFloat("rotacion", 12);

                            break;
                        case "13":
                            cabinaAnimador.SetFloat("rotacion", 13);
                            break;
                        case "14":
                            cabinaAnimador.SetFloat("rotacion", 14);

                            break;
                        case "15":
                            cabinaAnimador.SetFloat("rotacion", 15);
                            break;
                        case "16":
                            cabinaAnimador.SetFloat("rotacion", 16);

                            break;
                        case "17":
                            cabinaAnimador.SetFloat("rotacion", 17);
                            break;
                        case "18":
                            cabinaAnimador.SetFloat("rotacion", 18);

                            break;
                        case "19":
                            cabinaAnimador.SetFloat("rotacion", 19);
                            break;
                        case "20":
                            cabinaAnimador.SetFloat("rotacion", 20);

                            break;
                        case "21":
                            cabinaAnimador.SetFloat("rotacion", 21);
                            break;
                        case "22":
                            cabinaAnimador.SetFloat("rotacion", 22);

                            break;
                        case "23":
                            cabinaAnimador.SetFloat("rotacion", 23);
                            break;
                        case "24":
                            cabinaAnimador.SetFloat("rotacion", 24);

                            break;
                        case "25":
                            cabinaAnimador.SetFloat("rotacion", 25);
                            break;
                        case "26":
                            cabinaAnimador.SetFloat("rotacion", 26);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bazoka")
        {
        }
        if (other.tag == "Tnt")
        {
        }
    }
    void EnemyDead ()
    {
        // Setting enemyDead first stops aiming in Update at once and ends the firing loop at its
        // next Disparar.
        enemyDead = true;
        // The sprite is hidden and the tag changed to "Finish" immediately, while the animator is
        // only disabled 0.2 s later.
        Invoke("PararAnimador", 0.2f);
        GetComponent<SpriteRenderer>().enabled = false;
        tag = "Finish";
    }
    void PararAnimador ()
    {
        cabinaAnimador.enabled = false;
    }
    void DesplazarEnemy ()
    {
    }
    void Huir ()
    {
    }

}
