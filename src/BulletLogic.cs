/*
 * Moves a player bullet and applies its hits: an Enemy is destroyed together with the bullet,
 * while the Boss loses HP in the Data singleton according to the selected skill. A hit that leaves
 * a part above zero plays an effect at that part's named hit point; removing the part at zero is
 * left to the boss's own per-frame checks. A bullet that hits nothing is destroyed after two
 * seconds.
 */
using UnityEngine;

public class BulletLogic : MonoBehaviour
{
    private float lifetime = 2f;
    public Vector3 speed;
    public GameObject explosionEffect;

    public GameObject hitBoss;
    public GameObject bossDie;

    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds SelfDestroy by name, so renaming that method stops the timed cleanup.
        Invoke("SelfDestroy",lifetime);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(speed * Time.deltaTime, Space.Self); 
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            Debug.Log("* Attacked Aim" + other.name);
            Destroy(other.gameObject);
            Destroy(gameObject);
            // Destroy is deferred to the end of the frame, so the bullet's position is still
            // readable here for placing the explosion.
            GameObject explosionClone = Instantiate(explosionEffect, null);
            explosionClone.transform.position = transform.position;
            Destroy(explosionClone, 3);
        }
        //新增可以打击BOSS的判定
        if (other.tag == "Boss")
        {
            //攻击力 暂定为 35
            int attackDamage = 35;
            // Skill F deals 5 to all four parts; the language skills deal 35 to one part, so a
            // part at 100 HP goes to 65, 30, then -5.
            if (ManagerBase<Data>.Instance.curSkill == Data.skillList.F)//打危险源
            {
                ManagerBase<Data>.Instance.JsHP -= 5;
                ManagerBase<Data>.Instance.JavaHP -= 5;
                ManagerBase<Data>.Instance.CsHP -= 5;
                ManagerBase<Data>.Instance.PyHP -= 5;
            }
            else if (ManagerBase<Data>.Instance.curSkill == Data.skillList.Js)
            {

                ManagerBase<Data>.Instance.JsHP -= attackDamage;
                GameObject jsHit = GameObject.Find("JsHit");
                HitVfx(ManagerBase<Data>.Instance.JsHP, jsHit);

            }
            else if (ManagerBase<Data>.Instance.curSkill == Data.skillList.Java)
            {

                ManagerBase<Data>.Instance.JavaHP -= attackDamage;
                GameObject javaHit = GameObject.Find("JavaHit");
                HitVfx(ManagerBase<Data>.Instance.JavaHP, javaHit);

            }
            else if (ManagerBase<Data>.Instance.curSkill == Data.skillList.Cs)
            {

                ManagerBase<Data>.Instance.CsHP -= attackDamage;
                GameObject csHit = GameObject.Find("CsHit");
                HitVfx(ManagerBase<Data>.Instance.CsHP, csHit);

            }
            else if (ManagerBase<Data>.Instance.curSkill == Data.skillList.Py)
            {

                ManagerBase<Data>.Instance.PyHP -= attackDamage;
                GameObject pyHit = GameObject.Find("PyHit");
                HitVfx(ManagerBase<Data>.Instance.PyHP, pyHit);
            }

        }
    }

    private void SelfDestroy()
    { 
        Destroy(gameObject);
    }


    private void HitVfx(int HP, GameObject point)
    {
        // Only parts still above zero get this effect; at zero or below nothing is spawned here.
        if (HP > 0)
        {
            // 创建特效
            GameObject vfx = Instantiate(bossDie, point.transform);
            // 获取粒子系统组件并播放
            ParticleSystem particleSystem = vfx.GetComponent<ParticleSystem>();
            if (particleSystem != null)
            {
                particleSystem.Play();
            }

            Destroy(vfx,3f);
            Debug.Log("打中了  ： " + point.transform.position);
        }
    }

}
