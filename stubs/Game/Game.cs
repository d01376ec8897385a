// Stand-in for the game's own types that the plug-in touches: not the game's code. Each does the
// small part of its job that the plug-in's patches and window rely on, in methods Harmony can patch.
using UnityEngine;

/// <summary>Reads the mouse for the game: whether the left button is held down this frame.</summary>
public class InputManager : MonoBehaviour
{
    public bool IsMouseButton0Down { get; private set; }

    private void Update() => IsMouseButton0Down = Input.GetMouseButton(0);
}

/// <summary>Paints where the cursor is while the left button is held; previousUV is the last point painted, x -1 for none.</summary>
public class QuadPainterGPU : MonoBehaviour
{
    private Vector2 previousUV = new Vector2(-1f, -1f);

    public bool IsActive { get; set; }

    private void Update()
    {
        if (!IsActive) return;
        Vector3 mouse = Input.mousePosition;
        previousUV = Input.GetMouseButton(0) ? new Vector2(mouse.x / Screen.width, mouse.y / Screen.height) : new Vector2(-1f, -1f);
    }
}

/// <summary>The game's tasks; IsWriting is true while the player is typing.</summary>
public class TaskManager : MonoBehaviour
{
    public static TaskManager I { get; private set; }

    public bool IsWriting { get; set; }

    private void Awake() => I = this;
}
