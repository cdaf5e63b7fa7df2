using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// 广点通广告
    /// </summary>
    public class GdtAds : AdsBase
    {
        public override void Init(params string[] key)
        {
            mKey = key;
            jo = new AndroidJavaObject("com.gdt.Main");
            jo.Call("init", key[0], key[1], key[2], key[3]);
            jo.Call("setCallBack", "TJSDK", "OnADCallBack");
            hasInit = true;
        }
        public override void ShowIncent(Action<bool> ac = null)
        {
            incentCallBack = ac;
            jo.Call("showIncent");
        }
        public override void ShowInsert(Action<bool> ac = null)
        {
            insertCallBack = ac;
            jo.Call("showInsert");
        }
        public override void OnADCallBack(string ev)
        {
            TJLog("广告回调：" + ev);
            switch (ev)
            {
                case AdsStates.complete:
                    Answer(ref incentCallBack, true);
                    break;
                case AdsStates.incomplete:
                    Answer(ref incentCallBack, false);
                    break;
                case AdsStates.noAD:
                case AdsStates.error:
                    Answer(ref incentCallBack, false);
                    Answer(ref insertCallBack, false);
                    break;
                case AdsStates.closed:
                    Answer(ref insertCallBack, true);
                    break;
            }
        }
        // 回调只应答一次
        private void Answer(ref Action<bool> callBack, bool success)
        {
            Action<bool> ac = callBack;
            callBack = null;
            if (ac != null) ac(success);
        }
    }
}
