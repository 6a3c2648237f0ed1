/*
 * Runs the footer of the present screen, where each button claims the newest gifts of one
 * category, or of all categories, in a single request. SetupFooterButton must run first: it
 * fetches the API client and subscribes every button to a yes/no confirmation. A Yes sends a
 * bulk-receive request for that category, and any other answer restores the buttons through
 * SettingEnableButtons. The server reply comes back on the main thread in UpdateGiftBoxData, which
 * shows a message or a scroll window of received items and then calls presentScene's ResetGiftData
 * and SettingGiftData. Which buttons can be pressed depends on presentScene.receiveTypeQuantity
 * and presentScene.giftBoxData.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Otogi;
using Otogi.ApiClients;

namespace Otogi
{
///<summary>
/// プレゼントのFooter処理
///</summary>
public class PresentSceneFooter : MonoBehaviour
{
    /// <summary>
    /// Each of these seven buttons is bound to one GiftBoxReceiveType in SetupFooterButton, and
    /// ChangeButtonEnabled switches all of them together.
    /// </summary>
    [SerializeField] private Button charaButton;
    [SerializeField] private Button spiritButton;
    [SerializeField] private Button skillButton;
    [SerializeField] private Button weaponButton;
    [SerializeField] private Button accessoryButton;
    [SerializeField] private Button otherButton;
    [SerializeField] private Button allButton;

    /// <summary>
    /// Supplies the per-category counts and gift list that decide button states, and is asked to
    /// rebuild its data after a successful receive.
    /// </summary>
    [SerializeField] private PresentScene presentScene;
    /// <summary>
    /// Lists the received items after a non-empty result, and its close callback can start another
    /// request of the same type.
    /// </summary>
    [SerializeField] private PresentSaleTextsScrollWindow window;
    /// <summary>
    /// Looked up by the labels "Spirit", "Chara", "Skill", "Weapon", "Accessory" and "Other". Each
    /// label must be present, or First throws InvalidOperationException.
    /// </summary>
    [SerializeField] private ButtonSpriteData[] buttonSprites;
    [SerializeField] private EquipmentPossession headerPossession;
    
    /// <summary>
    /// Stays null until SetupFooterButton runs, so PostReceiveType cannot be used before that call.
    /// </summary>
    private UGiftBoxesClient client;

    /// <summary>
    /// Serializable so Unity can fill the buttonSprites array from the inspector.
    /// </summary>
    [Serializable]
    private class ButtonSpriteData
    {
        public string Label;
        public Sprite OnSprite;
        /// <summary>
        /// Spelled as it stands. It is the sprite shown when a category has no gifts.
        /// </summary>
        public Sprite OffSpirte;
    }

    /// <summary>
    /// フッターボタンのセッティング
    /// </summary>
    public void SetupFooterButton()
    {
        // Assigned before any subscription below, so every click handler finds the client ready.
        client = OtogiApiClientCreator.Instance.GetApiClient<UGiftBoxesClient>();

        // Every handler first disables all footer buttons, so no second request can start while
        // the dialog is open. Cancel, or an empty result later, brings them back through
        // SettingEnableButtons.
        charaButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            ChangeButtonEnabled(false);

            Dialog.Show<YesNoDialog>(
                new YesNoDialog.Arguments(
                    "確認",
                    "要一口氣領取最新的50個（角色）嗎？",
                    "OK",
                    "取消",
                    result =>
                    {
                        // Any result other than Yes re-evaluates the buttons from current counts
                        // instead of simply enabling all seven, so empty categories stay disabled.
                        switch (result)
                        {
                            case YesNoDialog.Result.Yes:
                                // No unlock callback is passed here or in the other handlers, so
                                // the null check in PostReceiveType skips it.
                                PostReceiveType(GiftBoxReceiveType.Monsters);
                                break;
                            default:
                                SettingEnableButtons();
                                break;
                        }
                    }));

        });

        spiritButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            ChangeButtonEnabled(false);

            Dialog.Show<YesNoDialog>(
                new YesNoDialog.Arguments(
                    "確認",
                    "要一口氣領取最新的50個（精靈）嗎？",
                    "OK",
                    "取消",
                    result =>
                    {
                        switch (result)
                        {
                            case YesNoDialog.Result.Yes:
                                PostReceiveType(GiftBoxReceiveType.Spirits);
                                break;
                            default:
                                SettingEnableButtons();
                                break;
                        }
                    }));
        });

        skillButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            ChangeButtonEnabled(false);

            Dialog.Show<YesNoDialog>(
                new YesNoDialog.Arguments(
                    "確認",
                    "要一口氣領取最新的50個（技能）嗎？",
                    "OK",
                    "取消",
                    result =>
                    {
                        switch (result)
                        {
                            case YesNoDialog.Result.Yes:
                                PostReceiveType(GiftBoxReceiveType.Skills);
                                break;
                            default:
                                SettingEnableButtons();
                                break;
                        }
                    }));
        });

        weaponButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            ChangeButtonEnabled(false);

            Dialog.Show<YesNoDialog>(
                new YesNoDialog.Arguments(
                    "確認",
                    "要一口氣領取最新的50個（武器）嗎？",
                    "OK",
                    "取消",
                    result =>
                    {
                        switch (result)
                        {
                            case YesNoDialog.Result.Yes:
                                PostReceiveType(GiftBoxReceiveType.Weapons);
                                break;
                            default:
                                SettingEnableButtons();
                                break;
                        }
                    }));
        });

        accessoryButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            ChangeButtonEnabled(false);

            Dialog.Show<YesNoDialog>(
                new YesNoDialog.Arguments(
                    "確認",
                    "要一口氣領取最新的50個（飾品）嗎？",
                    "OK",
                    "取消",
                    result =>
                    {
                        switch (result)
                        {
                            case YesNoDialog.Result.Yes:
                                PostReceiveType(GiftBoxReceiveType.Accessories);
                                break;
                            default:
                                SettingEnableButtons();
                                break;
                        }
                    }));
        });

        otherButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            ChangeButtonEnabled(false);

            Dialog.Show<YesNoDialog>(
                new YesNoDialog.Arguments(
                    "確認",
                    "要一口氣領取最新的50件（其他）嗎？",
                    "OK",
                    "取消",
                    result =>
                    {
                        switch (result)
                        {
                            case YesNoDialog.Result.Yes:
                                PostReceiveType(GiftBoxReceiveType.Etc);
                                break;
                            default:
                                SettingEnableButtons();
                                break;
                        }
                    }));
        });

        // Unlike the category buttons, this one asks about all gift types together.
        allButton.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            ChangeButtonEnabled(false);

            Dialog.Show<YesNoDialog>(
                new YesNoDialog.Arguments(
                    "確認",
                    "要一口氣領取最新的50件？",
                    "OK",
                    "取消",
                    result =>
                    {
                        switch (result)
                        {
                            case YesNoDialog.Result.Yes:
                                PostReceiveType(GiftBoxReceiveType.All);    // 全てを受け取る時は All GiftBoxReceiveType.All
                                break;
                            default:
                                SettingEnableButtons();
                                break;
                        }
                    }));
        });
    }

    /// <summary>
    /// フッターボタンの選択状態の変更
    /// </summary>
    /// <param name="activeChange"></param>
    private void ChangeButtonEnabled(bool activeChange)
    {
        // Setting enabled on the Button component stops it reacting to clicks but leaves its
        // sprite alone. SettingEnableButtons later restores both state and sprite.
        charaButton.enabled = activeChange;
        spiritButton.enabled = activeChange;
        skillButton.enabled = activeChange;
        weaponButton.enabled = activeChange;
        accessoryButton.enabled = activeChange;
        otherButton.enabled = activeChange;
        allButton.enabled = activeChange;
    }
    
    /// <summary>
    /// フッターボタンの表示設定
    /// </summary>
    public void SettingEnableButtons()
    {
        // データ有無チェックしながらボタンアクティブ表示を切り替え
        // 精霊登録
        if (presentScene.receiveTypeQuantity[GiftBoxReceiveType.Spirits] > 0)
        {
            // A category button is enabled with OnSprite only when its count is above zero. For
            // example, Spirits at 0 leaves the button disabled and showing OffSpirte.
            spiritButton.enabled = true;
            // Each lookup scans buttonSprites with a linear search. It is repeated on every
            // refresh and is cheap for a handful of entries.
            spiritButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Spirit").First().OnSprite;
        }
        else
        {
            spiritButton.enabled = false;
            spiritButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Spirit").First().OffSpirte;
        }

        // キャラ登録
        if (presentScene.receiveTypeQuantity[GiftBoxReceiveType.Monsters] > 0)
        {
            charaButton.enabled = true;
            charaButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Chara").First().OnSprite;
        }
        else
        {
            charaButton.enabled = false;
            charaButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Chara").First().OffSpirte;
        }

        // スキル登録
        if (presentScene.receiveTypeQuantity[GiftBoxReceiveType.Skills] > 0)
        {
            skillButton.enabled = true;
            skillButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Skill").First().OnSprite;
        }
        else
        {
            skillButton.enabled = false;
            skillButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Skill").First().OffSpirte;
        }

        // 武器登録
        if (presentScene.receiveTypeQuantity[GiftBoxReceiveType.Weapons] > 0)
        {
            weaponButton.enabled = true;
            weaponButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Weapon").First().OnSprite;
        }
        else
        {
            weaponButton.enabled = false;
            weaponButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Weapon").First().OffSpirte;
        }

        // 飾品登録
        if (presentScene.receiveTypeQuantity[GiftBoxReceiveType.Accessories] > 0)
        {
            accessoryButton.enabled = true;
            accessoryButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Accessory").First().OnSprite;
        }
        else
        {
            accessoryButton.enabled = false;
            accessoryButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Accessory").First().OffSpirte;
        }

        // その他登録
        if (presentScene.receiveTypeQuantity[GiftBoxReceiveType.Etc] > 0)
        {
            otherButton.enabled = true;
            otherButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Other").First().OnSprite;
        }
        else
        {
            otherButton.enabled = false;
            otherButton.GetComponent<Image>().sprite = buttonSprites.Where(bs => bs.Label == "Other").First().OffSpirte;
        }

        // The all button depends on whether giftBoxData has any entry rather than on a count. It
        // keeps its sprite and uses interactable instead, so Unity's disabled tint marks the empty
        // state.
        if (presentScene.giftBoxData.Any())
        {
            allButton.enabled = true;
            allButton.interactable = true;
        }
        else
        {
            // enabled is set to true in both branches, undoing ChangeButtonEnabled(false), while
            // interactable alone decides whether it can be clicked.
            allButton.enabled = true;
            allButton.interactable = false;
        }
    }


    /// <summary>
    /// サーバーのプレゼントボックス処理への受取表示
    /// </summary>
    /// <param name="type"></param>
    /// <param name="unlock"></param>
    private void PostReceiveType(GiftBoxReceiveType type, Action unlock = null)
    {
        // The request is turned into an observable and moved onto the main thread, because the
        // callback touches Unity UI. AddTo(this) ties the subscription to this component's
        // lifetime.
        client.PostRecieveAll2Async(type)
            .ToObservable()
            .ObserveOnMainThread()
            .Subscribe(receiveGift =>
            {
                // The optional unlock runs before the result is processed.
                if (unlock != null)
                {
                    unlock();
                }
                // The type is passed along so a follow-up request from the result window can
                // repeat the same category.
                UpdateGiftBoxData(receiveGift.Result, type);
            }).AddTo(this);
    }
    
    /// <summary>
    /// Sorts the reply by IsReceived and item count. In the two empty cases it shows a message,
    /// restores the buttons and returns before any data refresh.
    /// </summary>
    private void UpdateGiftBoxData(GiftReceiveResultViewModel giftReceive, GiftBoxReceiveType type)
    {
        // IsReceived true with 0 items means there was nothing to receive.
        if (giftReceive.IsReceived && giftReceive.Result.Count == 0)
        {
            Dialog.Show<OKDialog>(new OKDialog.Arguments("無可領取的道具。", null));
            SettingEnableButtons();
            return;
        }

        // IsReceived false with 0 items means holding limits blocked every item. A non-empty
        // result with IsReceived false does not stop here: it falls through to the window, with
        // IsReceived as its first argument.
        if (!giftReceive.IsReceived && giftReceive.Result.Count == 0)
        {
            Dialog.Show<OKDialog>(new OKDialog.Arguments("因所持的限制，故有無法領取的道具。", null));
            SettingEnableButtons();
            return;
        }

        // Reached only when at least one item came back, so the global refresh is skipped for
        // empty replies.
        GlobalDataManager.Instance.UpdateAtom();

        // Each item becomes one line of the form "{0}x{1}" with no spaces. For example, an item
        // whose master-data name is Sword with Quantity 3 shows as "Swordx3".
        window.Show(new PresentSaleTextsScrollWindow.Arguments(
                        giftReceive.IsReceived,
                        false,
                        giftReceive.Result.Select(gr => String.Format("{0}x{1}",
                                                    MasterDataManager.Instance.GetItemName(gr.ItemType, gr.ItemId),
                                                    gr.Quantity
                                            )).ToArray())
        {
            // A true close result sends another request for the same type, so for example the next
            // batch of Weapons can be claimed straight from the window. A false result does
            // nothing further.
            OnClose = result =>
            {
                if (result)
                {
                    PostReceiveType(type);
                }
            }
        });
        // These calls run right after the window is shown, not when it closes, so the scene data
        // is rebuilt while the list is still on screen.
        presentScene.ResetGiftData();
        presentScene.SettingGiftData();
    }
}
}
