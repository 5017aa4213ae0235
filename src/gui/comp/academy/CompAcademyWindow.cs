/*
 * Holds the main academy window's parts: heading, level image and progress, icon tabs, card grid,
 * out-of-cards text and a hero object.
 */
using UnityEngine;
using UIWidgets;
using Brirerix.gui.comp.list;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyWindow: CompRoot
    {

        [SerializeField]
        public LocalizeText TextHead;

        [SerializeField]
        public CompImage LevelImage;

        [SerializeField]
        public CompAcademyProgress LevelProgress;

        [SerializeField]
        public TabsIcons Tabs;

        [SerializeField]
        public CompGrid ScrollList;

        [SerializeField]
        public LocalizeText TextOutCards;

        [SerializeField]
        public GameObject Hero;

        /// <summary>
        /// After the base checks, all seven references are asserted, so each must be assigned.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            AssertNotNull(TextHead, "TextHead");
            AssertNotNull(LevelImage, "LevelImage");
            AssertNotNull(LevelProgress, "LevelProgress");
            AssertNotNull(Tabs, "Tabs");
            AssertNotNull(ScrollList, "ScrollList");
            AssertNotNull(TextOutCards, "TextOutCards");
            AssertNotNull(Hero, "Hero");
        }
    }
}
