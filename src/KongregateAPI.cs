using UnityEngine;
using UnityScript.Lang;

public class KongregateAPI : MonoBehaviour
{
    public bool debugmode = true;
    public bool isKongregate = false;
    public int userId = 0;
    public string gameAuthToken = "";
//    This makes the script only run once per scene( level/ whatever). even when the scene isn't destroyed!
    public bool primaryScript = false;
    public static string username = "Guest";
 
    // Function called when Kongregate API loads
    // For more information, see the Kongregate HTML5 API Example
    public void OnKongregateAPILoaded(object userInfoString)
    {
        isKongregate = true;
        Debug.Log("ON KONG");       
        // Expects "id|name|token"; fewer than three fields throws, and a non-numeric id goes
        // through parseInt.
        string[] userInfoParams = ((string)userInfoString).Split('|');
        userId = UnityBuiltins.parseInt(userInfoParams[0]);
        username = userInfoParams[1];
        gameAuthToken = userInfoParams[2];
    }
 
    public string stat = "stat";
    public int statValue = 0;
 
    public void OnGUI()
    {
        if (debugmode) {
            if (isKongregate)
            {
                GUILayout.Label("Connected!");
                GUILayout.Label("UserID: " + userId);
                GUILayout.Label("UserName: " + username);
                GUILayout.Label("gameAuthToken: " + gameAuthToken);
            }
            else
                GUILayout.Label("Not Connected");
            GUILayout.BeginHorizontal();
            stat = GUILayout.TextField(stat, GUILayout.Width(100));
            // The debug stat value is kept at zero or above.
            if (GUILayout.Button("-")) statValue = Mathf.Max(0,statValue-1);
            GUILayout.Label(statValue.ToString());
            if (GUILayout.Button("+")) statValue++;
            if (GUILayout.Button("sumbit stat!"))
                Application.ExternalCall("kongregate.stats.submit", stat, statValue);
         	GUILayout.EndHorizontal();
       }
    }
 
    public void Awake()
    {
//        Kills this instance if the other instance has  primaryScript = true.
        bool shouldDie = false;
		KongregateAPI[] behaviours = GameObject.FindObjectsOfType( typeof( KongregateAPI ) ) as KongregateAPI[];
		for( int i = 0; i < behaviours.Length; i++ )
			if( behaviours[i].primaryScript )
				shouldDie = true;
        
		if( shouldDie )
			Destroy( gameObject );
		else
			primaryScript = true;
//        Allows you to move this instance between scenes/levels/whatever.
        DontDestroyOnLoad(this);
        
    }
 
    public void Start()
    {
        // Special Javascript function for loading the API
        Application.ExternalEval(
            "if(typeof(kongregateUnitySupport) != 'undefined'){" +
             " kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');" +
          "}");
    }

    public void Main()
    {
        
    }
}
