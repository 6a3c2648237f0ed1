/*
 * Sort and filter panel: three buttons cycle the sort key, the direction and the attribute filter,
 * and each click refreshes the labels. DecisionAsObservable stores the list to sort and returns
 * the next decision. Pressing decision hides the panel and pushes the filtered, sorted copy
 * through DecisionSubject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Attribute = Constant.Attribute;

namespace Otogi
{
    /// <summary>
    /// 一覧の並び替えと属性での絞り込みを選ぶパネル 開いて選び、決定で結果の一覧を流して閉じる
    /// </summary>
    public abstract class SortManagerBase<T> : MonoBehaviour
    {
        [SerializeField] private Button sortButton;
        [SerializeField] private Text sortText;
        [SerializeField] private Button orderButton;
        [SerializeField] private Text orderText;
        [SerializeField] private Button attributeButton;
        [SerializeField] private Text attributeText;
        [SerializeField] private Button decisionButton;

        private int sortIndex;
        private bool ascending;
        private Attribute attribute = Attribute.None;
        private List<T> source = new List<T>();

        public Subject<List<T>> DecisionSubject { get; } = new Subject<List<T>>();

        //! 並び順の名前とキー (同じキーは新しい順)
        protected abstract (string Name, Func<T, int> Key)[] SortKeys { get; }

        protected abstract int IdOf(T model);

        protected abstract Attribute AttributeOf(T model);

        protected virtual void Awake()
        {
            var attributes = (Attribute[])Enum.GetValues(typeof(Attribute));
            // The key index wraps around: with three keys, index 2 goes back to 0.
            sortButton.OnClickAsObservableWithEffect().Subscribe(_ => { sortIndex = (sortIndex + 1) % SortKeys.Length; ShowLabels(); }).AddTo(this);
            orderButton.OnClickAsObservableWithEffect().Subscribe(_ => { ascending = !ascending; ShowLabels(); }).AddTo(this);
            attributeButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                // Cycles through the enum values in the order GetValues returns and wraps at the
                // end; a value that is not found gives index -1 and so restarts at the first.
                attribute = attributes[(Array.IndexOf(attributes, attribute) + 1) % attributes.Length];
                ShowLabels();
            }).AddTo(this);
            decisionButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                // The panel is hidden before emitting, so subscribers react with it already
                // closed.
                gameObject.SetActive(false);
                DecisionSubject.OnNext(GetSortList(source));
            }).AddTo(this);
            ShowLabels();
            // Buttons are wired first; the panel then stays hidden until its owner activates it.
            gameObject.SetActive(false);
        }

        private void ShowLabels()
        {
            sortText.text = SortKeys[sortIndex].Name;
            orderText.text = ascending ? "升序" : "降序";
            attributeText.text = attribute == Attribute.None ? "全部" : FormatHelper.Attribute(attribute);
        }

        public Func<IEnumerable<T>, IEnumerable<T>> GetSortFunc()
        {
            // The key is fixed now, but ascending is read when the returned function runs.
            var key = SortKeys[sortIndex].Key;
            return list => ascending
                ? list.OrderBy(key).ThenBy(IdOf)
                : list.OrderByDescending(key).ThenByDescending(IdOf);
        }

        public Func<T, bool> GetFilterFunc()
        {
            // Copied so that a later attribute change does not alter this filter; None passes
            // every model.
            var selected = attribute;
            return model => selected == Attribute.None || AttributeOf(model) == selected;
        }

        public List<T> GetSortList(List<T> list)
        {
            return GetSortFunc()(list.Where(GetFilterFunc())).ToList();
        }

        //! 次の決定で並べた一覧を一度流す
        public IObservable<List<T>> DecisionAsObservable(List<T> list)
        {
            source = list;
            // Take(1): each call yields one decision, and later decisions need a new call.
            return DecisionSubject.Take(1);
        }
    }
}
