using UnityEngine;

//Класс с параметрами сквлда


[System.Serializable]
public class SquadeScr_Class
{
    //авторезака
    public int AutoMed;

    //средний поход! эндериан какждый раз в инфо сует нового сквадда
    public int Messagedsend;

    public string NameGroup;
    public string NameClass;

    //==============================
    //==============================

    public int A_0;
    public int A_1;
    public int A_2;
    public int A_3;

    public int Weapon_Index;
    public int Armore_Index;

    public int Health;
    public int OldHealth;

    public int Radiation;
    public int Hunger;

    //id
    public int SquadeIndex;

    //инфо про живых

    //если ест хоть 1 просо поставить - если боец то 1 - нет то 0
    public int ActiveWarrior;

    public int MasterInt;


    //что бы новый скадд + точки ресурсов в расчет брать
    public int ArtFind_Skills;


    //пересчитывать силу по параметрам для миссии или другого хода
    public int SquadeLevel;

    public int Expirence;

    //==============================
    //pos
    public float X;
    public float Y;
    public float MX; //meta x
    public float MY; //meta y

    //==============================
    ///скорость движения
    public float SpeedMoveConst;

    //==============================
    //ИНФА про апргерйды каждый бывает сквад, а не только группировка, вибрели таким оброзом, все равно большего прироста дать из-за обного умения не может, к тому же каждый разнится условиями
    // 100 процент роста стоит 10000$ 
    public float UP_W_ASpeed;
    public int UP_W_Range;
    public int UP_W_Damage;

    public int UP_A_Health;
    public int UP_A_Container;
    public int UP_A_RadResist;

    public int Defence;

    /// <summary>
    /// There are 50 inventory slots, all filled with empty items by the constructor.
    /// </summary>
    public ItemInventScr_Class[] InventItemArray = new ItemInventScr_Class[50];

    /// <summary>
    /// A new squad has NameGroup "Null", all four guard slots A_0 to A_3 at 999, and every other
    /// number at zero.
    /// </summary>
    public SquadeScr_Class ()
    {
        // при иницилизации присваеваем инвентарю пустые предметов и тд

        for (int i = 0; i < InventItemArray.Length; i++)
        {
            InventItemArray[i] = new ItemInventScr_Class();
        }

        // The text "Null" is used here, as with empty items, so NameGroup is never a null
        // reference on a new squad.
        NameGroup = "Null";

        //Охрана 1-4
        A_0 = 999;
        A_1 = 999;
        A_2 = 999;
        A_3 = 999;
    }
}
