/*
 * Spawns monsters at its own position while fewer than MaxKol (4 plus skillLevel) are alive, first
 * when the Inspector TimeToCreate runs out and then every 10 seconds. It destroys itself when
 * HealtMonsterBase reaches zero, and each monster lowers NowKol again in its OnDestroy. On Start
 * it jumps to a random anchored position and reruns Start if it overlaps a Local point. A squad
 * outside three named groups entering its trigger shows the ACT child and is sent to attack it if
 * idle.
 */
using UnityEngine;
using UnityEngine.UI;
public class GP_MosterSpawner_Scripts : MonoBehaviour
{
   public int NowKol;
   private int MaxKol;
   public GameObject[] LocalArray;
    public float TimeToCreate;
    public GameObject[] MonsterArrayPrefab;
    public int HealtMonsterBase;
    private GameObject Colll, MS, Activator, MGC;
    public Slider SliderHP;

    void Start()
    {
        MS = GameObject.Find("MS");
        MGC = GameObject.Find(MS.GetComponent<Main_Scripts>().text_NameGroupThis);
        LocalArray = GameObject.FindGameObjectsWithTag("Local");

        // Integer Random.Range excludes the maximum, so x and y fall in -350..349.
        GetComponent<RectTransform>().anchoredPosition = new Vector2(Random.Range(-350, 350), Random.Range(-350, 350));

        Activator = transform.FindChild("ACT").gameObject;

        MaxKol = 4;
        // Example: skillLevel 2 gives MaxKol 6.
        MaxKol += MS.GetComponent<Main_Scripts>().skillLevel;
    }

    void Update()
    {
        if (Colll != null)
        {
            // The HP slider follows base health only while a squad is inside the trigger.
            SliderHP.value = HealtMonsterBase;
        }

        if (HealtMonsterBase <= 0)
        Destroy(gameObject);

        if (NowKol < MaxKol)
        {
            TimeToCreate -= Time.deltaTime;
            if (TimeToCreate <= 0)
            {
                // Later spawns are fixed at 10 seconds apart, whatever the Inspector value.
                TimeToCreate = 10f;
                InstanceMonster();
            }
        }
    }

    public void InstanceMonster()
    {
       // Integer Random.Range(2, 3) always returns 2. Example: Level_group 4 gives 6, clamped to
       // between 3 and the MonsterArray length, so the prefab comes from the first six entries.
       int KolvoMonstrov = Random.Range(2, 3);
        KolvoMonstrov += MGC.GetComponent<GP_Group_Scripts>().Level_group;
        KolvoMonstrov = Mathf.Clamp(KolvoMonstrov, 3, MS.GetComponent<Main_Scripts>().MonsterArray.Length);

        GameObject Monstr = Instantiate(MS.GetComponent<Main_Scripts>().MonsterArray[Random.Range(0, KolvoMonstrov)].gameObject, transform.position, Quaternion.identity) as GameObject;
        Monstr.name = "Monster_" + Monstr.GetComponent<GP_MonsterSquade_Scripts>().NameMonster;
        Monstr.transform.SetParent(GameObject.Find("MonsterContainer").transform);
        Monstr.transform.localScale = new Vector3(1f, 1f, 1f);
        Monstr.GetComponent<GP_MonsterSquade_Scripts>().MoveTarget = LocalArray[Random.Range(0, LocalArray.Length)].transform.position;
        Monstr.GetComponent<GP_MonsterSquade_Scripts>().Move = true;
        NowKol++;

    }

    void OnTriggerEnter2D(Collider2D Coll)
    {

        if (Coll.gameObject.tag == "Local")
        {
            // Overlapping a Local point reruns Start, which moves the spawner to a new random spot
            // and recomputes MaxKol.
            Start();
        }

      if(Coll.gameObject.tag == "Squade" && Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "О-Сознание" & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Монолит"  & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Зомбированные")
      {
          Colll = Coll.gameObject;
          Activator.SetActive(true);
          if (Coll.gameObject.GetComponent<GP_Squade_Scripts>().MyTargetAttack == null)
          {
              Coll.gameObject.GetComponent<GP_Squade_Scripts>().MyTargetAttack = gameObject;
              Coll.gameObject.GetComponent<GP_Squade_Scripts>().Fight();
          }
      }
    }

    void OnTriggerExit2D(Collider2D Coll)
    {
        // Clears the tracked squad and hides ACT only when the leaving squad is the one recorded
        // on entry.
        if(Coll.gameObject.tag == "Squade" && Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "О-Сознание" & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Монолит"  & Coll.gameObject.GetComponent<GP_Squade_Scripts>().NameGroup != "Зомбированные" && Coll.gameObject != null && Coll.gameObject == Colll)
        {
            Colll = null;
            Activator.SetActive(false);
        }
    }

}
