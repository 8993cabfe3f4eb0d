/*
 * Non-full-screen popup with a single-row vertical barrel scroll. The close button pops the window
 * from WindowManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomDetailsWindow : AWindow<RoomDetailsConnector>
{
	public RoomDetailsWindow() : base("GUI/RoomSelection/RoomDetailsPanel", ESortLayer.POPUP)
	{
        isFullScreen = false;
	}

	/// <summary>
	/// Must be called after the window is pushed, as RoomView does with Push().Start(). The scroll
	/// and listener are set up only here.
	/// </summary>
	public void Start()
	{
		connector.scroll.Init(1, 0);
        connector.closeButton.onClick.AddListener(
			() =>
			{
				Singleton<WindowManager>.Get.Pop<RoomDetailsWindow>();
			}
		);
	}
    
	public override void OnFinish()
	{
	}

	public override void OnFreeze()
	{
	}

	public override void OnUnfreeze()
	{
	}

	public override void Update()
	{
	}
}
