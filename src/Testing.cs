/*
 * Test screen that builds a column of buttons from a hidden template, each calling one SDK feature
 * and logging the outcome. Awake initialises the SDK first, registers all buttons, then sizes the
 * button container at 100 units per button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Testing : MonoBehaviour
{

    public Transform rlButtons;
    public Button btnTemplate;                  //按钮模板

    GameShowData mDisplayPushData;              //原生广告数据

    int totalButton = 0;

    void Awake()
    {
        // The template stays hidden; only its clones are shown.
        btnTemplate.gameObject.SetActive(false);

        //一定要在这里初始化，这里初始化GMGSDK的时候会自动初始化您依赖的渠道和广告方的SDK，此时只是完成渠道和广告方的SDK初始化
        GMGSDK.Init(new SDKCallbackImpl());

        //测试获取昵称
        AddButton("获取昵称", () =>
        {
            PrintLog("昵称:" + GMGSDK.user.getNickName());
        });

        //测试获取渠道
        AddButton("获取渠道", () =>
        {
            PrintLog("渠道:" + GMGSDK.user.getChannelId());
        });

        //测试获取UID
        AddButton("获取UID", () =>
        {
            PrintLog("UID:" + GMGSDK.user.getUid());
        });

        //测试获取兑换码
        AddButton("获取兑换码", () =>
        {
            GMGSDK.user.getCDKey(string.Empty);
        });

        //测试公告
        AddButton("显示公告", () =>
        {
            GMGSDK.user.getAdPage();
        });

        //测试邮箱
        AddButton("显示邮箱", () =>
        {
            GMGSDK.user.showMailDialog();
        });


        //测试计费
        AddButton("调用计费", () =>
        {

            GMGSDK.DoCharge(1, true, 100, 2, (result) =>
            {
                if (result)
                {
                    Debug.LogError("计费成功");
                }
                else
                {
                    Debug.LogError("计费失败，GP计费需要GP框架，GP绑定信用卡，以及开启VPN,测试的话需要把你的GP账号添加到测试者账号中");
                }
            });

        });


        AddButton("发送GP统计", () =>
        {
            GMGSDK.SendGPLog("category", "action", "label");
        });


        AddButton("获取原生广告数据", () =>
        {

            GMGSDK.GetGamePromotionData(false, 1, (datas) =>
            {
                // Stops on a null or empty list, so mDisplayPushData keeps its last value.
                if (datas == null || datas.Count == 0)
                {
                    Debug.LogError("没有获取到原生广告数据");
                    return;
                }

                for (int i = 0; i < datas.Count; i++)
                {
                    Debug.LogError(datas[i].id + "=>" + datas[i].packageName);
                }

                // Random.Range with int bounds excludes the upper one, so any index from 0 to
                // Count-1 can be picked. The chosen entry is reported as displayed and kept for
                // the click test.
                mDisplayPushData = datas[Random.Range(0, datas.Count)];
                GMGSDK.SendGamePromotionLog(1, mDisplayPushData.id);

            });

        });


        AddButton("测试点击原生广告", () =>
        {
            // The click test needs a prior successful fetch.
            if (mDisplayPushData == null)
            {
                Debug.LogError("没有原生广告数据");
                return;
            }

            mDisplayPushData.clickEvt(1);
        });



        #region 测试广告

        //设置VIP为 false
        GMGSDK.SetIsVIP(false);

        //播放广告 回调
        System.Action<bool, PushType, AdPlayResultCode, int> callback = (result, adType, code, cdTime) =>
        {
            // On success, a VIP code logs an extra line before the success message. On failure, a
            // cooldown code reports the remaining time, and other codes log their name.
            if (result)
            {
                //播放成功
                if (code == AdPlayResultCode.CODE_VIP)
                {
                    PrintLog("当前是VIP用户，不需要播放广告");
                }
                PrintLog(adType + " 播放成功");
            }
            else
            {
                //播放失败
                if (code == AdPlayResultCode.CODE_CD)
                {
                    PrintLog("当前广告处于CD中，还剩余时间:" + cdTime);
                }
                else
                {
                    PrintLog(adType + " 播放失败 原因:" + code);
                }
            }
        };

        //测试视频
        for (int i = -5; i <= 5; i++)
        {
            if (i == 0)
            {
                continue;
            }
            // Copies i because a for loop shares one variable across iterations; without the copy,
            // every button would use the value left after the loop. Positions -5 to 5, minus 0,
            // give 10 buttons.
            int pos = i;
            AddButton("播放视频/视频" + pos, () =>
            {
                GMGSDK.ShowAdAndVideo(pos, callback);
            });
        }

        #endregion


        #region 测试上传日志

        AddButton("发送日志", () =>
        {
            GMGSDK.SendStartGameLog();
            GMGSDK.SendGameOverLog(false, 1, 1000f, 2999f, 20, 100);
            GMGSDK.SendConsumeLog(true, 100, 1, 100, 2);
            GMGSDK.SendPageLog(false, "主界面", "测试界面按钮", string.Empty);
        });

        #endregion


        var oldSize = rlButtons.GetComponent<RectTransform>();
        // 21 buttons are added above, so the container becomes 2100 units tall.
        oldSize.sizeDelta = new Vector2(oldSize.sizeDelta.x, totalButton * 100);
        var push = PushType.CP_VIDEO;

        if (push == PushType.CP_VIDEO)
        {
            Debug.LogError("Right");
        }
        else
        {
            Debug.LogError("Error");
        }

    }


    private void PrintLog(string messgae)
    {
        // Every message goes out as an error-level log.
        Debug.LogError(messgae);
    }


    private void AddButton(string btnTitle, System.Action onClick)
    {
        // Counts each button so Awake can size the container afterwards.
        totalButton = totalButton + 1;
        Button oldBtn = Instantiate(btnTemplate);
        oldBtn.onClick.AddListener(onClick.Invoke);
        Text text = oldBtn.transform.GetChild(0).GetComponent<Text>();
        text.text = btnTitle;

        RectTransform rect = oldBtn.GetComponent<RectTransform>();
        oldBtn.gameObject.SetActive(true);
        // SetParent keeps world placement by default, which can leave a scale other than one, so
        // the local scale is reset after parenting.
        rect.SetParent(rlButtons);

        rect.localScale = Vector3.one;
    }
}
