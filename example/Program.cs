// Starts the game without Unity: plays the host's part with the engine stand-in.
// The console shows what the game did.
using UnityEngine;

static class Program
{
    static void Main()
    {
        Debug.Log("-- Logo scene");
        Scenes.Logo();
        Scenes.RunUntilLevel("Title");

        Debug.Log("-- Map selection");
        SelectMap map = Scenes.SelectMap();
        // Fifty 0.02 s steps; the first one wakes the new map objects (Awake, then Start) before
        // the flags are read below.
        Engine.Run(1f);
        foreach (GameObject pass in new[] { map.passOne, map.passTwo, map.passThree, map.passFour })
            Debug.Log(pass.name + (pass.GetComponent<HeadFlag>().isLock ? ": locked" : ": open"));
        Debug.Log("Click on map 3");
        map.passThree.SendMessage("OnClick");
        Scenes.RunUntilLevel("E_03");

        Debug.Log("-- Level");
        T_RexControl rex = Scenes.TRex(0);
        Scenes.MainCamera(rex.transform);
        Meat meat = Scenes.Meat(15);
        // At 0.8 of the screen width the pointer is right of the middle, so T_RexControl.Update
        // picks Right and Moving while button 0 is held.
        Input.mousePosition = new Vector3(Screen.width * 0.8f, 300);
        Input.mouseButtons[0] = true;
        // At runSpeed 4, each moving 0.02 s step adds 0.08 to x; the first step only wakes the
        // scripts, so 49 steps give 3.92.
        Engine.Run(1f);
        Input.mouseButtons[0] = false;
        // FixedUpdate comes before Update in a step, so the rex moves once more after the release:
        // x = 4.00.
        Engine.Run(0.1f);
        Debug.Log("The T-Rex ran right to x = " + rex.transform.position.x.ToString("F2") + " and stands");
        meat.StartCoroutine(meat.MeatShow(true));
        Engine.Run(1.2f);
        Debug.Log("The meat is shown; click on it");
        meat.m_Meat.SendMessage("OnPress", true);
        // Up to 1000 steps (20 s), ending as soon as the eaten meat is destroyed and compares
        // equal to null.
        for (int i = 0; i < 1000 && meat != null; i++) Engine.Step(0.02f);
        Debug.Log("The T-Rex ate the meat at x = " + rex.transform.position.x.ToString("F2") + "; " + rex._controlMode);
    }
}
