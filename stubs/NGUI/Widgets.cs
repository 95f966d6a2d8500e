// Stand-in for the NGUI widget package, written for this project: the label and sprite widgets that
// the scripts set. They are behaviours, so `enabled` shows or hides them; nothing is drawn. A click
// reaches a widget's object as the message OnClick (GameObject.SendMessage).
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public enum Type { Simple, Sliced, Tiled, Filled }

    Type spriteType = Type.Simple;

    public virtual Type type
    {
        get { return spriteType; }
        set { spriteType = value; }
    }
}

public class UISlicedSprite : UISprite
{
    public override Type type
    {
        get { return Type.Sliced; }
    }
}
