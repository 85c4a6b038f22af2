using UnityEngine;

/// <summary>
/// Shows four item buttons, indexed 0 to 3 for the props_CornRescue, props_CornProtection,
/// props_ShockAbsorber and props_RescueCar counts across BtnPSs, Btns and showBtns. Start shifts
/// the slot positions on wide screens and allocates the four-slot array. Initialization then
/// rebuilds the buttons from PlayerPrefs: a positive count is written onto its button, and a zero
/// count still creates the button without setting one.
/// </summary>
public class ItemsController : MonoBehaviour {

    // 按钮所处的位置的容器，从左到右的位置
    public Transform[] BtnPSs;
    // 道具按钮的预设
    public ItemBtnBase[] Btns;
    // 当前显示用的按钮列表
    private ItemBtnBase[] showBtns;
    private int btnCount;

    void Start()
    {
        this.tag = "ItemsController";

        // A 16:9 screen (aspect ≈ 1.78) moves each of the first four slots 1.6 units along -z; a
        // 3:2 screen (1.5) keeps them where they are.
        if (Camera.mainCamera.aspect > 1.6f)
        {
            for (int i = 0; i < 4; i++)
            {
                Vector3 tempPs = BtnPSs[i].position;
                tempPs.z -= 1.6f;
                BtnPSs[i].position = tempPs;
            }
        }

        // Initialization and CleanBtns index this array, so they only work after Start has run.
        showBtns = new ItemBtnBase[4];
        Initialization();
    }
    
    void Update () {
    }

    public void Initialization()
    {
        CleanBtns();

        int tempCount = PlayerPrefs.GetInt("props_CornRescue", 0);
        SetBtnCont(0, tempCount);
        
        tempCount = PlayerPrefs.GetInt("props_CornProtection", 0);
        SetBtnCont(1, tempCount);

        tempCount = PlayerPrefs.GetInt("props_ShockAbsorber", 0);
        SetBtnCont(2, tempCount);
        tempCount = PlayerPrefs.GetInt("props_RescueCar", 0);
        SetBtnCont(3, tempCount);
    }

    public void CleanBtns()
    {
        btnCount = 0;
        for (int i = 0; i < 4; i++)
        {
            // Unity's object truth test also treats an already destroyed button as absent.
            if (showBtns[i])
            {
                Destroy(showBtns[i].gameObject);
                showBtns[i] = null;
            }
        }
    }

    public ItemBtnBase GetBtn(int itemBtn_type)
    {
        // Buttons are created lazily, at most once per slot until CleanBtns runs, and are parented
        // to this controller.
        if (showBtns[itemBtn_type] == null)
        {
            // 防止reward场景不显示
            showBtns[itemBtn_type] = (ItemBtnBase)Instantiate(Btns[itemBtn_type]);
            showBtns[itemBtn_type].transform.position = BtnPSs[itemBtn_type].position;
            btnCount += 1;

            showBtns[itemBtn_type].transform.parent = this.transform;
        }
        return showBtns[itemBtn_type];
    }

    public ItemBtnBase GetHideBtn(int itemBtn_type)
    {
        if (showBtns[itemBtn_type] == null)
        {
            // 防止reward场景不显示
            showBtns[itemBtn_type] = (ItemBtnBase)Instantiate(Btns[itemBtn_type]);
            showBtns[itemBtn_type].transform.position = BtnPSs[itemBtn_type].position;
            btnCount += 1;

            showBtns[itemBtn_type].transform.parent = this.transform;
        }
        return showBtns[itemBtn_type];
    }

    public void SetBtnCont(int itemBtn_type, int count)
    {
        if (count > 0)
        {
            this.GetBtn(itemBtn_type).SetCount(count);
        }
        else
        {
            this.GetHideBtn(itemBtn_type);
        }
    }
}
