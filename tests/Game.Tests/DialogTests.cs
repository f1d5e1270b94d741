/*
 * Exercises the Dialog service in a fresh UI root: message windows whose callback fires only after
 * the closing fade, windows queued behind the one shown, the shared modal overlay, stacked alerts
 * and the single waiting view. Time moves only when Run steps the engine in 0.05 s ticks, so fades
 * and timers advance without real waiting.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DialogTests
    {
        public DialogTests()
        {
            // Resets the engine and clears Dialog's window state before the UI root is built, so
            // that windows from a previous test can't be found.
            Engine.Reset();
            Dialog.ClearAllWindow();
            Host.Scenes.UIRoot();
        }

        static void Run(float seconds)
        {
            // Rounds the wait up to whole 0.05 s steps, so Run(0.3f) steps the engine about six
            // times.
            for (float t = 0f; t < seconds; t += 0.05f)
            {
                Engine.Step(0.05f);
            }
        }

        [Fact]
        public void MessageOkCallsBackAndClosesWhenTheFadeEnds()
        {
            List<DialogState> got = new List<DialogState>();
            Dialog.ShowMessage("网络连接已断开", "提示", s => got.Add(s));
            MessageWindow window = Object.FindObjectOfType<MessageWindow>();
            Assert.Equal("网络连接已断开", window.transform.Find("mContent").GetComponent<UILabel>().text);
            Assert.Equal("取消", window.transform.Find("mButtonCancel/Label").GetComponent<UILabel>().text);
            Assert.True(GameObject.Find(GameUtil.UI_POP_MODAL).activeInHierarchy);
            Run(0.3f);

            // The click only starts the closing fade; the test expects no callback and a live
            // window until the next 0.3 s has run.
            UICamera.Click(window.transform.Find("mButtonOk").gameObject);
            Assert.Empty(got);
            Assert.True(window != null);
            Run(0.3f);

            Assert.Equal(new[] { DialogState.Ok }, got);
            Assert.True(window == null);
            Assert.False(Dialog.IsShowWindow);
            Assert.False(Dialog.IsModal);
            Assert.Null(GameObject.Find(GameUtil.UI_POP_MODAL));
        }

        [Fact]
        public void WindowQueuedByShowWindowExOpensWhenTheShownOneCloses()
        {
            List<DialogState> got = new List<DialogState>();
            Dialog.ShowMessage("first", "提示", s => got.Add(s));
            MessageWindow first = Object.FindObjectOfType<MessageWindow>();
            GameObject second = new GameObject("Second");
            Dialog.ShowWindowEx(second, true, false, DialogFadeType.FromCenter, s => got.Add(s));
            Run(0.3f);
            // While the first window is shown, the second is held back rather than parented into
            // the UI.
            Assert.Null(second.transform.parent);

            UICamera.Click(first.transform.Find("mButtonCancel").gameObject);
            Run(0.3f);

            Assert.Equal(new[] { DialogState.Cancel }, got);
            // When the first window closes, the queued one is placed under a node named Container,
            // and only the first callback has fired.
            Assert.Equal("Container", second.transform.parent.name);
            Assert.True(Dialog.IsShowWindow);
        }

        [Fact]
        public void FirstWindowWithoutModalLeavesOneHiddenOverlayForTheNext()
        {
            GameObject tip = new GameObject("Tip");
            Dialog.ShowWindow(tip, true, false);
            // ShowWindow with modal false still creates the overlay beside the tip, but leaves it
            // inactive; the next modal message reuses it instead of adding a second one.
            Assert.False(tip.transform.parent.Find(GameUtil.UI_POP_MODAL).gameObject.activeSelf);

            Dialog.ShowMessage("second", "提示", null);
            Assert.True(GameObject.Find(GameUtil.UI_POP_MODAL).activeInHierarchy);
            Assert.Equal(3, tip.transform.parent.childCount); // the one overlay, the tip and the message
        }

        [Fact]
        public void AlertKeepsThreeAPositionAndShiftsTheOlderOnesUp()
        {
            List<ShowedDialog> alerts = new List<ShowedDialog>();
            for (int i = 0; i < 4; i++)
            {
                Dialog.Alert("提示" + i);
                alerts.Add(LastAlert());
                Run(0.2f);
            }

            // With four alerts shown 0.2 s apart, only three stay visible: the newest sits at y 0
            // and each older one 30 units higher, so the first is hidden.
            Assert.False(alerts[0].gameObject.activeInHierarchy);
            Assert.Equal(60f, alerts[1].transform.localPosition.y, 3);
            Assert.Equal(30f, alerts[2].transform.localPosition.y, 3);
            Assert.Equal(0f, alerts[3].transform.localPosition.y, 3);
            Assert.Equal("提示3", alerts[3].GetComponentInChildren<UILabel>().text);

            Dialog.Alert("提示4");
            // The fifth alert reuses the hidden first alert object instead of adding another, and
            // after 3.5 s every alert under Table is gone.
            Assert.Same(alerts[0], LastAlert());
            Run(3.5f);
            Assert.Empty(GameObject.Find("Table").GetComponentsInChildren<ShowedDialog>());
        }

        /// <summary>
        /// Alerts are children of the object named Table, and the last child is taken to be the
        /// newest.
        /// </summary>
        static ShowedDialog LastAlert()
        {
            Transform table = GameObject.Find("Table").transform;
            return table.GetChild(table.childCount - 1).GetComponent<ShowedDialog>();
        }

        [Fact]
        public void WaitingShowsOneViewAndCloseWaitingRemovesIt()
        {
            Dialog.ShowWaiting();
            ShowedDialog first = Dialog.Waiting;
            Dialog.ShowWaiting("载入中");
            ShowedDialog shown = Dialog.Waiting;
            Run(0.3f);

            // A second ShowWaiting destroys the first view, leaving exactly one under WaitPanel
            // that carries the new text.
            Assert.True(first == null);
            Assert.Equal(new[] { shown }, GameObject.Find("WaitPanel").GetComponentsInChildren<ShowedDialog>());
            Assert.Equal("载入中", shown.GetComponentInChildren<UILabel>().text);

            // CloseWaiting destroys the view within 0.1 s and clears Dialog.Waiting.
            Dialog.CloseWaiting();
            Run(0.1f);
            Assert.True(shown == null);
            Assert.Null(Dialog.Waiting);
            Assert.Empty(GameObject.Find("WaitPanel").GetComponentsInChildren<ShowedDialog>());
        }
    }
}
