/*
 * Serializable root of the world state. It holds fixed-size arrays of LocalScr_Class,
 * SquadeScr_Class, Secret_Class, Anomal_Class, Troop_Class, Logovo_Class and Structure_Class
 * records, alongside a few integer counters.
 */
using UnityEngine;

//класс с основной инфой по миру


[System.Serializable]
public class MapScr_Class
{
    public int First;

    //массив локаций
    public LocalScr_Class[] LocalArray = new LocalScr_Class[20];

    //массив доступных скводов в локации
    public SquadeScr_Class[] SquadeArray = new SquadeScr_Class[50];

    //тайники
    public Secret_Class[] secretArray = new Secret_Class[10];

    //аномалии
    public Anomal_Class[] AnomalArray = new Anomal_Class[10];

    //вояки на штабах
    public Troop_Class[] ArrayTroop = new Troop_Class[5];

    public Logovo_Class[] ArrayLogovo = new Logovo_Class[2];

    public Structure_Class[] ArrayStruct = new Structure_Class[5];

    //кол локаций в которой мы играем
    public int AllLocal;

    //My
    public int My;

    /// <summary>
    /// Fills every slot of every array with a fresh default object, so code that indexes into a new
    /// map never meets a null entry. The slot counts are 20, 50, 10, 10, 5, 2 and 5, in declaration
    /// order. Each Secret_Class and SquadeScr_Class builds its own item array, so one new map also
    /// allocates 10 × 20 + 50 × 50 = 2700 item objects.
    /// </summary>
    public MapScr_Class ()
    {
        //иницилизация
        for (int i = 0; i < LocalArray.Length; i++)
        {
            LocalArray[i] = new LocalScr_Class();
        }

        for (int f = 0; f < SquadeArray.Length; f++)
        {
            SquadeArray[f] = new SquadeScr_Class();
        }

        for (int s = 0; s < secretArray.Length; s++)
        {
            secretArray[s] = new Secret_Class();
        }

        for (int x = 0; x < AnomalArray.Length; x++)
        {
            AnomalArray[x] = new Anomal_Class();
        }


        for (int z = 0; z < ArrayTroop.Length; z++)
        {
            ArrayTroop[z] = new Troop_Class();
        }


        for (int a = 0; a < ArrayLogovo.Length; a++)
        {
            ArrayLogovo[a] = new Logovo_Class();
        }



        for (int d = 0; d < ArrayStruct.Length; d++)
        {
            ArrayStruct[d] = new Structure_Class();
        }
    }
}
