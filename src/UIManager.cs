/*
 * Persistent singleton that types messages onto a world text mesh, one character every 0.06 s,
 * scrolling to keep the last 26. ShowMessage resets the text and restarts the typing coroutine,
 * and Update shows it for 5 s before picking a random message, which starts the cycle again.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour
{
	public static UIManager Instance { get; private set; }
	
	const float MESSAGE_DISPLAY_TIME = 5f;
	const float MESSAGE_CHARACTER_TIME = 0.06f;
	const int NUM_CHARACTERS_PER_LINE = 26;

	[Header("UI")]
	public GameObject debugUI;
	public Texture2D mouseCursorTex;
	public Vector2 mouseCursorOffset;
	public MainMonitor mainMonitor;
	public string[] randomMessages;
	public Material panelButtonOnMat;
	public Material panelButtonOffMat;
	public Material panelButtonMidMat;

	[Header ("World UI")]
	public TextMesh message;

	[Header("Intro")]
	public GameObject eyelids;

	string currMessage;
	string goalMessage;
	int characterIndex;
	float messageTimer;
	IEnumerator typeMessageRoutine;

	void Start()
	{
		ShowMessage("Welcome to Killigan Industries");
	}

	void Update()
	{
		UpdateComputerDisplay();
	}

	void UpdateComputerDisplay()
	{
		// The timer starts when typing starts: at 0.06 s per character, an 83-character message
		// takes the full 5 s to type.
		if (messageTimer > 0)
		{
			message.text = currMessage;
			messageTimer -= Time.deltaTime;
		}
		else
		{
			RandomMessage();
		}
	}

	public void RandomMessage()
	{
		// Random.Range with int bounds excludes the upper bound, so any index from 0 to Length - 1
		// can come up.
		ShowMessage(randomMessages[Random.Range(0, randomMessages.Length)]);
	}

	public void ShowMessage(string message)
	{
		message = message.ToUpper();

		currMessage = string.Empty;
		goalMessage = message;
		characterIndex = 0;
		messageTimer = MESSAGE_DISPLAY_TIME;

		if (typeMessageRoutine != null)
		{
			StopCoroutine(typeMessageRoutine);
		}
		typeMessageRoutine = TypeMessage();
		StartCoroutine(typeMessageRoutine);
	}

	IEnumerator TypeMessage()
	{
		while (true)
		{
			yield return new WaitForSeconds(MESSAGE_CHARACTER_TIME);

			if (characterIndex < goalMessage.Length)
			{
				currMessage += goalMessage[characterIndex];
				// Dropping the first character scrolls the line: the 27th character pushes out the
				// 1st.
				if (currMessage.Length > NUM_CHARACTERS_PER_LINE)
				{
					currMessage = currMessage.Substring(1, currMessage.Length - 1);
				}
				characterIndex ++;
			}
			else break;
		}
	}

	void Awake()
	{
		AwakeInstance();
	}

	void AwakeInstance()
	{
		// If there is an instance, and it's not me, delete myself.
		if (Instance != null && Instance != this)
		{
			Destroy(this.gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}
}
