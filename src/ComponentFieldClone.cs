/*
 * Copies public field values between the component pairs set in the inspector when the object
 * wakes, then removes itself. Awake passes each source and target path to copyVariable, which
 * follows each dotted path by reflection, reads the source's final value and assigns it to the
 * target's last field.
 */
using System.Reflection;
using UnityEngine;

#pragma warning disable IDE1006
#pragma warning disable IDE0090
#pragma warning disable CA1819 // Properties should not return arrays
#pragma warning disable RCS1169 // Make field read-only
#pragma warning disable IDE0044 // Make field readonly
#pragma warning disable RCS1213
#pragma warning disable PC003 // Native method missing
#pragma warning disable RCS1036 // Remove redundant empty line.

public class ComponentFieldClone : MonoBehaviour
{
    [System.Serializable]
    public class Strings
    {
        public string from;
        public string to;
    }
    [System.Serializable]
    public class CloneFieldInfo
    {
        public Component from;
        public Component to;
        public Strings[] variables;
    }

    public CloneFieldInfo[] clonesInfo;

    private void Awake()
    {
        foreach (CloneFieldInfo c in clonesInfo)
        {
            foreach (Strings v in c.variables)
            {
                string from = v.from;
                string to = v.to;
                // An empty target path reuses the source path, so "speed" copies speed into speed.
                if (to.Length == 0) { to = from;}
                copyVariable(c.from, from, c.to, to);
            }
        }
        // Destroying only this component after one pass makes the copy run once.
        Destroy(this);
    }

    public static void copyVariable(object from, string f, object with, string t)
    {
        string[] fArray = f.Split('.');
        string[] tArray = t.Split('.');
        object fVariable = null;

        // Find the value we would like to copy.
        object temp = from;
        for (int i = 0; i < fArray.Length; ++i)
        {
            FieldInfo fieldInfo = temp.GetType().GetField(fArray[i]);
            temp = fieldInfo.GetValue(temp);
            // Only the value reached at the last segment is kept.
            fVariable = temp;
        }

        // Find the field we would copy it in reference of.
        FieldInfo tFieldInfo = null;
        object tObj = with;
        for (int i = 0; i < tArray.Length; ++i) {
            tFieldInfo = tObj.GetType().GetField(tArray[i]);
            // Stopping one segment short leaves tObj as the field's owner: for "a.b", tObj holds
            // a's value and tFieldInfo is b.
            if (i < tArray.Length-1)
                tObj = tFieldInfo.GetValue(tObj);
        }

        // Copy the variable in reference and copy it to the component.
        tFieldInfo.SetValue(tObj, fVariable);
    }
}
