/*
 * Runs a login screen: it reads a user name and password from two input fields, connects through
 * Client and then KRDB, and records the result in shared Globals flags. Login and the Return key
 * start LoginFunction. Each frame, Update checks Globals.isLoggedIn and Globals.changePasswd to
 * decide whether to show the password-change canvas or to open the game menu and hide this object.
 * isLoginPresed blocks a second attempt until Update clears it once the previous one has resolved.
 * UserVerified reads a stored user name and flag from a file in the application data folder,
 * mapping its characters with a 78-character key rotated by 39 places.
 */
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.EventSystems.EventTrigger;

using System;
using System.Collections;
using System.IO;

/// <summary>
/// Login Script
/// </summary>
public class LoginScript : MonoBehaviour
    {
        private bool isConnected, isLoginPresed;
        private InputField USERNAME;
        private InputField USERPASSWORD;
        private GameObject objClear, objCanvasMenu;
        public GameObject objCanvasSetPassword;
        public InputField oldPassword;
        public InputField NewPassword;
        public GameObject m_userIdLogout;
        public GameObject termsWindow;
        public bool showTermWindow = false;
        public string LoginType;
        public bool IsOnKeyborad;

        /// <summary>
        /// Set in Awake, so it refers to the instance that woke most recently.
        /// </summary>
        public static LoginScript instance;
        UserVerified _user;
        void Start()
        {
            // Points the virtual keyboard's submit action and its target at this object.
            VirtualKeybourdScript.onSubmitDelegate = "Login";
            VirtualKeybourdScript.currentGameObject = gameObject;

            string[] qualityLevels = QualitySettings.names;
            // Selects the quality level with this name and applies its expensive changes; if no
            // level has that name, the current level stays.
            for (int i = 0; i < qualityLevels.Length; i++)
            {
                if (qualityLevels[i] == "Casino")
                {
                    QualitySettings.SetQualityLevel(i, true);
                }
            }
            // GameObject.Find only finds active objects, so these fields and CanvasMenu must be
            // active when Start runs; each InputField is taken from the found object or one of its
            // parents.
            USERNAME = GameObject.Find("USERNAME").GetComponentInParent<InputField>();
            USERPASSWORD = GameObject.Find("PASSWORD").GetComponentInParent<InputField>();

            objCanvasMenu = GameObject.Find("CanvasMenu");
            // Hidden right after it is found; Find could no longer see it, so this stored
            // reference is the only handle to it.
            objCanvasMenu.SetActive(false);
            objClear = GameObject.Find("ButtonClear");
            isConnected = false;
            isLoginPresed = false;
            USERNAME.ActivateInputField();
        }

        private void Awake()
        {
        instance = this;
        // Both draw timestamps start at the current server time before any login.
        Globals.timeLastDraw = Globals.GetServerTime();
        Globals.PrevDrawtime = Globals.GetServerTime();
        
        }

        private void Update()
        {
            // Once the user is logged in and no password change is due, this opens the game menu
            // and deactivates the object, which stops further Update calls.
            if (objCanvasMenu.activeSelf == false && Globals.isLoggedIn == true && Globals.changePasswd == false)
            {
                MenuScript.boolSetupLeftPanel = true;
                objCanvasSetPassword.SetActive(false);
                GameSwtichOnTab.OnGetGameMenu();
                gameObject.SetActive(false);
            }
            if (gameObject.activeSelf && objCanvasSetPassword.activeSelf == false)
            {

                if (Globals.isLoggedIn == true)
                {
                    isLoginPresed = false;
                    MenuScript.boolSetupLeftPanel = true;
                    print(Globals.changePasswd);
                // The password-change canvas appears only after the terms window is closed; if the
                // terms window is still open or no change is due, the game menu is requested
                // instead, on every frame this branch holds.
                if (termsWindow.activeSelf == false && Globals.changePasswd == true)
                {
                    objCanvasSetPassword.SetActive(true);
                }
                else
                {
                    print("logtttttttttttttttttttttttttttttttttttttttttttttttt");
                    GameSwtichOnTab.OnGetGameMenu();
                }
                }
                // Clears the guard after a failed attempt so Login can try again.
                if (Globals.isLoggedIn == false && isLoginPresed == true)
                {
                    isLoginPresed = false;
                }

                if (Input.GetKeyDown(KeyCode.Return))
                {
                    Login();
                }
                // GetKey is true on every frame Tab is held; if Left Shift is also held, the check
                // below runs after this one and leaves the user name field focused.
                if (Input.GetKey(KeyCode.Tab))
                {
                    USERPASSWORD.ActivateInputField();
                }
                if (Input.GetKey(KeyCode.Tab) && Input.GetKey(KeyCode.LeftShift))
                {
                    USERNAME.ActivateInputField();
                }
            }
        }


    public void ResetPassword()
    {
        // A request is sent only when the two texts differ; equal texts, two empty ones included,
        // only show a message.
        if(oldPassword.text != NewPassword.text)
        {
            Client.clientObj.Resetpassword(oldPassword.text, NewPassword.text);
        }
        else
        {
            MessageBox.Show("Odd Password and New Password cannot be Same ...");
        }
       

    }

    public void setbrowserReq()
    {

        Client.clientObj.setbrowserReq();

    }
    public void ResetPwdCancle()
    {
        Globals.isLoggedIn = false;
        Application.Quit();
    }
    public void Login()
    {
        // If either field is empty, the method stops here and Globals is not changed.
        if (USERNAME.text.Equals("") || USERPASSWORD.text.Equals(""))
        {
            MessageBox.Show("Enter a UserName and Password");
            return;
        }

        // StartCoroutine needs an active GameObject, so the credentials are stored and the attempt
        // started only while this object is active in the hierarchy.
        if (gameObject.activeInHierarchy == true)
        {
            Globals.UserName = USERNAME.text;

            Globals.UserPassword = USERPASSWORD.text;
            StartCoroutine(LoginFunction());
        }
    }

    IEnumerator LoginFunction()
    {
        // Defers the attempt to the end of the frame; the guard below then drops any second call
        // made before the first one has resolved.
        yield return new WaitForEndOfFrame();
        if (isLoginPresed == false)
        {
            isLoginPresed = true;
            // Both connections must succeed for isLoggedIn to become true; if either fails, it is
            // set to false, and Update then clears isLoginPresed.
            if (Client.clientObj.ConnectToServer())
            {
                if (KRDB.objKrdb.ConnectToKRDB())
                {
                    Globals.UserMoney = KRDB.objKrdb.Init();
                    Globals.isLoggedIn = true;
                    // The terms window appears only when showTermWindow is set, and while it is
                    // open Update holds back the password-change canvas.
                    termsWindow.SetActive(showTermWindow);
                    VirtualKeybourdScript.current.SetSelectedGameObject(transform.root.gameObject);
                    m_userIdLogout.transform.GetChild(0).GetComponent<Text>().text = Globals.machine.ToString();
                }
                else
                {
                    Globals.isLoggedIn = false;
                }
            }
            else
            {
                Globals.isLoggedIn = false;
            }
        }
    }

    public void Shutdown()
    {
        Globals.isLoggedIn = false;
        Application.Quit();
    }

    public void Clear()
    {
        USERNAME.text = "";
        USERPASSWORD.text = "";
    }

    public void Agreement()
    {
        termsWindow.SetActive(false);
    }
}
    /// <summary>
    /// Holds a user name and a true/false flag read from a file in the application data folder.
    /// </summary>
    public class UserVerified
    {
        string _filePath;
        internal string username_Exists = "";
     internal bool IsFileExists;

    internal static TextFileCreate _textFileCreateDelegate;

    internal delegate void TextFileCreate(string user);

    public UserVerified()
    {
        _filePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "sys07.dll");

        if (System.IO.File.Exists(_filePath))
        {
            // The text is decoded with Rot39Decrypt, trimmed and split on '^'; the first part is
            // the user name, and IsFileExists is true only when the second part is exactly "true".
            username_Exists = Rot39Decrypt(System.IO.File.ReadAllText(_filePath)).Trim();
            string[] text = username_Exists.Split('^');
            username_Exists = text[0];
            IsFileExists = text[1].Equals("true"); 
            UnityEngine.Debug.Log(_filePath + " ----  " + username_Exists +"  ---- " + IsFileExists);
        }
    }

    private void Filecreate(string _userId)
    {
        // Writes only when no file exists, so an existing file is never overwritten; the id is
        // passed through RotEncrypt39 first.
        if (!System.IO.File.Exists(_filePath))
        {
            System.IO.File.WriteAllText(_filePath, RotEncrypt39(_userId));
            UnityEngine.Debug.Log("file Create");
        }
    }

    ~UserVerified()
    {
        UnityEngine.Debug.Log("Destuctor has been Inovked");
    }

     /// <summary>
     /// The key has 78 characters, so a shift of 39 is half a turn and encoding twice gives back
     /// the input.
     /// </summary>
     static string key = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz!#$&()*,-.<>?@^_";
    static string RotEncrypt39(string input)
    {
        string key1 = key;
        char[] value = (input ?? "").ToCharArray();
        for (int i = 0; i < value.Length; i++)
        {
            int num = key1.IndexOf(value[i]);
            // Each character found in the key moves 39 places forward with wrap-around, so index
            // 50 becomes (50 + 39) % 78 = 11; characters not in the key stay unchanged.
            value[i] = ((num >= 0) ? key1[(num + 39) % 78] : value[i]);
        }
        return new string(value);
    }

    private static string Rot39Decrypt(string input)
    {
        string key1 = key;
        char[] value = (input ?? "").ToCharArray();
        for (int i = 0; i < value.Length; i++)
        {
            int num = key1.IndexOf(value[i]);
            // Adding 78 before the modulo keeps the index from going negative, so index 11 gives
            // (11 - 39 + 78) % 78 = 50, which undoes the example above.
            value[i] = ((num >= 0) ? key1[(num - 39 + 78) % 78] : value[i]);
        }
        return new string(value);
    }



}
