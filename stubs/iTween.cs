// A small working replacement for the iTween animation library: with no frames, a move ends at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 position = target.transform.localPosition;
        position.x = Convert.ToSingle(args["x"]);
        target.transform.localPosition = position;
    }
}
