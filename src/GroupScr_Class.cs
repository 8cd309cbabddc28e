using UnityEngine;

//класс основного параметра от группировр с уникаем айди, содержит личные деньги, сквад и локацию для спауна


[System.Serializable]
public class GroupScr_Class
{
    public int Money;
    public int Squade;
    public int Local;

    public int M1;
    public int M2;
    public int M3;

    public int[] Relative = new int[20];

    public int GroupLevel;
    public int Kill;

    public int SquadeOnDef;

    /// <summary>
    /// A new group starts with 10000 money. Its other ints are zero, and Relative holds 20 zeroed
    /// slots.
    /// </summary>
    public GroupScr_Class ()
    {
        // при инициализации
        Money = 10000; //деньги у нее есть
    }
}
