/*
 * Holds one row of pet upgrade data and can copy itself. Clone builds a new instance through the
 * eight-argument constructor, passing every field in signature order, so any new field must also
 * be added to that call or copies will lose it.
 */
using System;

public class petUpProperty : ICloneable
{
    public int Index;
    public int ID;
    public int UP;
    public int UpCoe;
    public int Front_TID;
    public int Front_Count;
    public int Front_Per;
    public int Fromt_Money;

    public petUpProperty()
    {
        Index = 0;
        ID = 0;
        UP = 0;
        UpCoe = 0;
        Front_TID = 0;
        Front_Count = 0;
        Front_Per = 0;
        Fromt_Money = 0;
    }

    public petUpProperty(int idx, int id, int up,int upcoe, int tid, int count, int per, int money)
    {
        Index = idx;
        ID = id;
        UP = up;
        UpCoe = upcoe;
        Front_TID = tid;
        Front_Count = count;
        Front_Per = per;
        Fromt_Money = money;
    }
    public Object Clone()//克隆   
    {
        // Every field is an int, so this call produces a fully independent copy; callers must cast
        // the returned Object.
        petUpProperty p = new petUpProperty(Index,ID,UP, UpCoe, Front_TID,  Front_Count,  Front_Per,  Fromt_Money);


        return p;
    }
}
