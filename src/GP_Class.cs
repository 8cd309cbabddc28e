/*
 * Holds a profile's saved data as a tree of plain serializable classes. A profile owns maps,
 * groups and units, each map owns locals, guns and NPC squads, and each NPC owns warriors.
 * Constructors fill every array whose elements are classes with fresh instances, so after
 * construction no such slot is null and code can index any element directly. The static current
 * fields give one shared instance per profile type. PProfile_Class_Wshop stands apart with its own
 * money and purchase counters.
 */
using UnityEngine;
using System;

[Serializable]
public class PProfile_Class 
{
    public string NameLocalLoad;

    /// <summary>
    /// The array sizes are fixed here (18 maps, 15 groups, 5 units), and the constructor fills
    /// every slot, so changing a size changes how many objects each profile creates.
    /// </summary>
    public Map_Class[] Ar_ClassMap = new Map_Class[18];
    public Group_Class[] Array_Group = new Group_Class[15]; 
    public Unit_Class[] Array_Unit = new Unit_Class[5];

    public int SaveStatus;
    public int Skill;

    public int blowsLife;
    public int AllArtGet;
    public int mapcontrol;
    public float ToSurge;

    public int[] ArtKolall = new int[20]; 

    //Награда за выполнение миссий
    public int RewardForMis;
    public int CompleteMis;
    public int DefeatMis;

    //Артефакт в миссии
    public int ArtFindMisindex;
    public float MisOG_x;
    public float MisOG_y;
    public float MisOG_z;

    public string NameMapMis;
    public string NameMis;
    public string DescriptMis;
    public string ClassMision;

    public string NameTargetZahvat;
    public string ActorHaveStatus;

    /// <summary>
    /// A static field belongs to the type rather than to an instance, so it is shared by all code
    /// and is not part of any one instance's serialized fields.
    /// </summary>
    public static PProfile_Class current;

    /// <summary>
    /// Building a profile allocates deeply. Each map creates 40 locals, 50 guns and 100 NPCs, and
    /// each NPC creates 5 warriors, giving 690 objects per map and 12420 across the 18 maps, before
    /// the 15 groups and 5 units are added.
    /// </summary>
    public PProfile_Class()
    {
        this.SaveStatus = 0;
        // ToSurge starts at 500, while SaveStatus and every other number not set here keep the
        // default zero.
        this.ToSurge = 500;
        for (int i = 0; i < this.Ar_ClassMap.Length; i++)
        {
            this.Ar_ClassMap[i] = new Map_Class();
        }

        for (int i1 = 0; i1 < this.Array_Group.Length; i1++)
        {
            this.Array_Group[i1] = new Group_Class();
        }

        for (int i2 = 0; i2 < this.Array_Unit.Length; i2++)
        {
            this.Array_Unit[i2] = new Unit_Class();
        }

        for (int i3 = 0; i3 < this.ArtKolall.Length; i3++)
        {
            this.ArtKolall[i3] = 0;
        }
    }

}

//----------Локации-------------
[System.Serializable]
public class Map_Class
{
    public string NameMap;
    public int KolLocal;
    public int KolSquade;
    public int KolGun;

    /// <summary>
    /// Each map holds fixed pools of 40 locals, 100 NPC squads and 50 guns, and its constructor
    /// fills all of them.
    /// </summary>
    public Local_Class[] Array_Local = new Local_Class[40];
    public NPC_Class[] Array_NPC = new NPC_Class[100];
    public GunClass[] Ar_ClassGun = new GunClass[50];

    public Map_Class()
    {
        for (int i = 0; i < this.Array_Local.Length; i++)
        {
            this.Array_Local[i] = new Local_Class();
        }

        for (int i1 = 0; i1 < this.Ar_ClassGun.Length; i1++)
        {
            this.Ar_ClassGun[i1] = new GunClass();
        }

        for (int i2 = 0; i2 < this.Array_NPC.Length; i2++)
        {
            this.Array_NPC[i2] = new NPC_Class();
        }
    }
}

[System.Serializable]
public class Local_Class
{
    public string NameLocal;
    public string NameGroupZahvat;
    public string NameBaseGroup;
    public int KolArtatAnom;

    public Local_Class()
    {
        // The integer overload of Random.Range excludes its upper bound, so this always yields 2.
        this.KolArtatAnom = UnityEngine.Random.Range(2, 3);
    }
}

[System.Serializable]
public class GunClass
{
    public string GunGroup;

    public int AttackGun;
    public int HalthOld;
    public int Health;

    public float PG_X;
    public float PG_Y;
    public float PG_Z;

    public GunClass()
    {
        // Starting from an empty string rather than null lets string comparisons on GunGroup run
        // before a group is assigned.
        this.GunGroup = string.Empty;
        this.AttackGun = 0;
    }
}

//------------------------ЮНИТ----------------------
[System.Serializable]
public class NPC_Class
{
    public string NameSquade;
    public string NameGroupSquade;
    public string MyTargetMove;

    public int StayDefence;
    public int HealthOld;
    public int Health;
    public int Armore;
    public int Attack;

    public int Actor;

    public int medkit_r;
    public int medkit_b;
    public int Medkit_S;
    public int anabiot;
    public int detector;

    public int Art_1;
    public int Art_2;
    public int Art_3;

    public int aradkol;
    public int radiation;

    public float X;
    public float Y;
    public float Z;

    public float MoveSpeed;

    /// <summary>
    /// Each squad carries exactly five warrior slots, and the constructor fills them all.
    /// </summary>
    public Warrior_Class[] Array_Warrior = new Warrior_Class[5];

    public NPC_Class()
    {
        // The names start empty rather than null, and Health starts at zero until a squad is set
        // up.
        this.NameSquade = string.Empty;
        this.NameGroupSquade = string.Empty;
        this.Health = 0;

        for (int i = 0; i < this.Array_Warrior.Length; i++)
        {
            this.Array_Warrior[i] = new Warrior_Class();
        }
    }
}

//-----------Союзников--------------
[System.Serializable]
public class Warrior_Class
{
    /// <summary>
    /// Warrior_Class has no constructor, so every field starts at zero.
    /// </summary>
    public int IndexWeapon;
    public int IndexUnit;
    public int Attack;
    public int AttackSpeed;
    public int BulletSpeed;
    public int IndexArmore;
}

//--------Группировки------------
[System.Serializable]
public class Group_Class
{
    public string NameGroup;
    public int Money;
    public int KolAllSquade;
    public int ZahvatPosition;
    public int KillEnemy;
    public int KillMonster;
    public int LevelGroup;
    public int ZahvatAnomaliesPos;
    public int actoron;
    public int xpirence;
    /// <summary>
    /// Relative has 15 entries, the same as the length of PProfile_Class.Array_Group. No
    /// constructor fills it, so every entry starts at zero.
    /// </summary>
    public int[] Relative = new int[15];

    public Group_Class()
    {
        // Each new group begins at level 1 with 10000 money, and all its other counters start at
        // zero.
        this.LevelGroup = 1;
        this.Money = 10000;
    }
}

//--------Роенки------------
[System.Serializable]
public class Unit_Class
{
    public string NameUnit;
    /// <summary>
    /// Unit_Class has no constructor, so NameUnit starts null and the numbers start at zero.
    /// </summary>
    public int Index_Class;
    public int Up_Attack;
    public int Up_Health;
    public int Up_armore;
    public int Weapon_Index;
    public int KolUnit;
}

//-------------СОХРАНЕНИЕ АККАУНТА-----------------------

[System.Serializable]
public class PProfile_Class_Wshop
{
    public int BuyOsoznanie;
    public int BuyGreh;
    public int BuyLastday;
    public int BuyVoenstal;
    public int WeapobPack;

    public int Money;
    /// <summary>
    /// This static instance is shared across the program and holds no per-profile data of its own.
    /// </summary>
    public static PProfile_Class_Wshop current;
}
