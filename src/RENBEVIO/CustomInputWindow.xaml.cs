/*
 * Shows an on-screen keypad that fills a fixed-format entry built from a template string and
 * reports the result through BtEnterClickEvent. SetCustomText parses the template into slots with
 * getTextList and builds a grid with two rows: the slot texts and a cursor marker under each slot.
 * SetCustomText must run before the window loads, because Window_Loaded redraws from mTextList.
 * Button clicks and key presses go through AddText and RemoveText, which move mTargetPos and
 * change slot text. Each of them ends in SetText, which redraws and recolors the slots, switches
 * between digit and sign buttons and rechecks whether Enter is allowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RENBEVIO
{
    /// <summary>
    /// CustomInputWindow
    /// </summary>
    public partial class CustomInputWindow : Window
    {
        /// <summary>
        /// In the template, '%' marks an editable digit slot, characters between '{' and '}' become
        /// sign slots, and any other character becomes a fixed slot.
        /// </summary>
        private const char CHAR_NOMAL = '%';
        private const char CHAR_HINT_START = '{';
        private const char CHAR_HINT_END = '}';

        /// <summary>
        /// Base font size and the window size it is scaled from in UpdateFontSize.
        /// </summary>
        private static readonly int DefaultFontSize = 20;
        private static readonly int DefaultWidthSize = 300;
        private static readonly int DefaultHeightSize = 350;

        private char[] mCharLimitList;
        /// <summary>
        /// One entry per slot. It is parallel by index to mTextBlocks, which holds the slot text,
        /// and to mTextBlocksTarget, which holds the marker under each slot.
        /// </summary>
        private List<TextData> mTextList;
        private TextBlock[] mTextBlocks;
        private TextBlock[] mTextBlocksTarget;

        /// <summary>
        /// Index into mTextList of the slot the next key fills.
        /// </summary>
        private int mTargetPos = 0;
        private string mTag = "";
        /// <summary>
        /// Set once Enter has sent a result, so Window_Closing does not also send an empty message.
        /// </summary>
        private bool isEnter = false;
        /// <summary>
        /// True while the cursor is on a sign slot. mInputGrid_KeyDown uses it to accept either
        /// digits or signs from the keyboard.
        /// </summary>
        private bool IsHint = false;

        /// <summary>
        /// Raised with Message set to the tag, a comma and the entered text when Enter is used, and
        /// with an empty Message when the window closes without Enter.
        /// </summary>
        public event MEventHandler BtEnterClickEvent;

        public CustomInputWindow(string TAG, string title)
        {
            InitializeComponent();
            init();
            mTag = TAG;
            Title = title;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing the grid lets mInputGrid_KeyDown receive key presses.
            SetText(mTextList);
            mInputGrid.Focus();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateFontSize();
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            UpdateFontSize();
        }

        private void UpdateFontSize()
        {
            // Scale is the mean of the height and width ratios, truncated to two decimals. For
            // example, 400 by 300 gives (1.1428 + 1) / 2 = 1.0714, which becomes 1.07, so the font
            // size is 21.
            double scale = Math.Truncate((ActualHeight / DefaultHeightSize + ActualWidth / DefaultWidthSize) / 2d * 100d) / 100d;
            FontSize = (int)(DefaultFontSize * scale);
            SetFontSize((int)FontSize);
        }

        public void init()
        {
            btEnter.Foreground = new SolidColorBrush(Colors.Gray);
        }

        /// <summary>
        /// Row 0 takes 8 parts of the height and holds each slot's text, and row 1 takes 2 parts
        /// and holds the marker below it. Each slot gets one equal-width column.
        /// </summary>
        public void SetCustomText(string customText, char[] mcLimitList, string initText)
        {
            mCharLimitList = mcLimitList;
            mTextList = getTextList(customText, initText);
            CheckEnter(mTextList);
            if (mTextList == null)
            {
                return;
            }
            // The cursor starts on the first slot that is not fixed.
            mTargetPos = Math.Max(0, mTextList.FindIndex(data => data.TYPE != TextData.TYPE_FIXED));

            RowDefinition textRow = new RowDefinition();
            RowDefinition markerRow = new RowDefinition();
            textRow.Height = new GridLength(8d, GridUnitType.Star);
            markerRow.Height = new GridLength(2d, GridUnitType.Star);
            mInputGrid.RowDefinitions.Add(textRow);
            mInputGrid.RowDefinitions.Add(markerRow);

            for (int column = 0; column < mTextList.Count; column++)
            {
                ColumnDefinition columnDefinition = new ColumnDefinition();
                columnDefinition.Width = new GridLength(1d, GridUnitType.Star);
                mInputGrid.ColumnDefinitions.Add(columnDefinition);
            }

            mTextBlocks = new TextBlock[mTextList.Count];
            for (int i = 0; i < mTextList.Count; i++)
            {
                TextBlock block = new TextBlock();
                block.Text = mTextList[i].TEXT;
                block.HorizontalAlignment = HorizontalAlignment.Center;
                block.VerticalAlignment = VerticalAlignment.Bottom;
                block.FontSize = FontSize;
                Grid.SetRow(block, 0);
                Grid.SetColumn(block, i);
                mInputGrid.Children.Add(block);
                mTextBlocks[i] = block;
            }

            mTextBlocksTarget = new TextBlock[mTextList.Count];
            for (int i = 0; i < mTextList.Count; i++)
            {
                TextBlock marker = new TextBlock();
                // Only the marker's color changes later, in ApplyColors, which shows where the
                // cursor is.
                marker.Text = "￣";
                marker.HorizontalAlignment = HorizontalAlignment.Center;
                marker.VerticalAlignment = VerticalAlignment.Top;
                marker.FontSize = FontSize;
                Grid.SetRow(marker, 1);
                Grid.SetColumn(marker, i);
                mInputGrid.Children.Add(marker);
                mTextBlocksTarget[i] = marker;
            }

            ApplyColors(mTextList);
        }

        /// <summary>
        /// An unfilled sign slot has gray text and every other slot has white text. The marker is
        /// hidden under fixed slots, white under the cursor and gray elsewhere.
        /// </summary>
        private void ApplyColors(List<TextData> textList)
        {
            for (int i = 0; i < textList.Count; i++)
            {
                if (textList[i].TYPE == TextData.TYPE_HINT)
                {
                    mTextBlocks[i].Foreground = new SolidColorBrush(Colors.Gray);
                }
                else
                {
                    mTextBlocks[i].Foreground = new SolidColorBrush(Colors.White);
                }

                if (textList[i].TYPE == TextData.TYPE_FIXED)
                {
                    mTextBlocksTarget[i].Foreground = new SolidColorBrush(Colors.Transparent);
                }
                else if (i == mTargetPos)
                {
                    mTextBlocksTarget[i].Foreground = new SolidColorBrush(Colors.White);
                }
                else
                {
                    mTextBlocksTarget[i].Foreground = new SolidColorBrush(Colors.Gray);
                }
            }
        }

        /// <summary>
        /// Fills the current slot and then moves right past any fixed characters, and the cursor
        /// stays put on the last slot that is not fixed.
        /// </summary>
        private void AddText(string mChar)
        {
            if (mTargetPos >= 0 && mTargetPos < mTextList.Count)
            {
                TextData current = mTextList[mTargetPos];
                current.TEXT = mChar;
                // A typed sign slot becomes HINT_COMP, which shows in white; RemoveText turns it
                // back into a hint.
                if (current.TYPE == TextData.TYPE_HINT)
                {
                    current.TYPE = TextData.TYPE_HINT_COMP;
                }

                // Example with slots [digit, fixed '-', digit] and the cursor on 0: typing 5 skips
                // slot 1 and stops on 2, and typing 6 then reaches the end and stays on 2.
                int typedPos = mTargetPos;
                bool found = false;
                while (!found)
                {
                    mTargetPos++;
                    // Past the end, the cursor goes back to the slot just typed, so typing on the
                    // last slot that is not fixed just overwrites it.
                    if (mTargetPos == mTextList.Count)
                    {
                        mTargetPos = typedPos;
                        found = true;
                    }
                    else
                    {
                        found = mTextList[mTargetPos].TYPE != TextData.TYPE_FIXED;
                    }
                }
            }
            SetText(mTextList);
        }

        /// <summary>
        /// On the last editable slot with text, this only clears that slot and leaves the cursor
        /// there, so the next backspace goes back one editable slot and clears it.
        /// </summary>
        private void RemoveText()
        {
            if (mTextList.Count > 0)
            {
                // Example with two filled digit slots "12" and the cursor on slot 1: the first
                // backspace clears slot 1, and the second takes the branch below, moves to slot 0
                // and clears it.
                if (mTargetPos == mTextList.FindLastIndex(data => data.TYPE != TextData.TYPE_FIXED) && !mTextList[mTargetPos].TEXT.Equals(""))
                {
                    mTextList[mTargetPos].TEXT = "";
                }
                else if (mTargetPos > Math.Max(0, mTextList.FindIndex(data => data.TYPE != TextData.TYPE_FIXED)))
                {
                    // AddText leaves the cursor one editable slot past the last typed one, so this
                    // step goes back to that slot and clears it. On the first editable slot with
                    // nothing to clear, neither branch runs and only the redraw happens.
                    bool found = false;
                    while (!found)
                    {
                        mTargetPos--;
                        // Going back only starts when an editable slot lies before the cursor, so
                        // this never stops on a fixed slot 0.
                        if (mTargetPos < 0)
                        {
                            mTargetPos++;
                            found = true;
                        }
                        else
                        {
                            found = mTextList[mTargetPos].TYPE != TextData.TYPE_FIXED;
                        }
                    }

                    // A typed sign slot becomes a hint again and shows '±', which keeps it
                    // non-empty. A digit slot becomes empty, which disables Enter.
                    if (mTextList[mTargetPos].TYPE == TextData.TYPE_HINT_COMP)
                    {
                        mTextList[mTargetPos].TYPE = TextData.TYPE_HINT;
                        mTextList[mTargetPos].TEXT = "±";
                    }
                    else
                    {
                        mTextList[mTargetPos].TEXT = "";
                    }
                }
            }
            SetText(mTextList);
        }

        /// <summary>
        /// Copies slot texts into the text blocks, then recolors them, picks the button set and
        /// rechecks Enter. All of these read mTargetPos, so it must already point at a valid slot.
        /// </summary>
        private void SetText(List<TextData> textList)
        {
            for (int i = 0; i < textList.Count; i++)
            {
                mTextBlocks[i].Text = textList[i].TEXT;
            }
            ApplyColors(textList);

            // Sign slots, whether typed or not, accept only + and -, and all other slots accept
            // only digits.
            int targetType = textList[mTargetPos].TYPE;
            SetBtEnable(targetType == TextData.TYPE_HINT || targetType == TextData.TYPE_HINT_COMP);
            CheckEnter(textList);
            mInputGrid.Focus();
        }

        /// <summary>
        /// Braces make no slot and do not advance position. For example, "%-{+}%" gives slots:
        /// empty digit, fixed '-', hint '+', empty digit. A non-empty initText is indexed by slot
        /// position, fixed slots included, so "1-+2" fills slot 0 with '1', slot 2 with '+' as
        /// HINT_COMP and slot 3 with '2'. Fixed slots keep the template character.
        /// </summary>
        private List<TextData> getTextList(string mText, string mInputText)
        {
            bool inHint = false;
            List<TextData> list = new List<TextData>();
            int position = 0;
            foreach (char character in mText)
            {
                switch (character)
                {
                    case CHAR_NOMAL:
                        if (mInputText.Equals(""))
                        {
                            list.Add(new TextData("", position, TextData.TYPE_NOMAL));
                        }
                        else
                        {
                            list.Add(new TextData(mInputText[position].ToString(), position, TextData.TYPE_NOMAL));
                        }
                        position++;
                        break;
                    case CHAR_HINT_START:
                        inHint = true;
                        break;
                    case CHAR_HINT_END:
                        inHint = false;
                        break;
                    default:
                        if (!inHint)
                        {
                            list.Add(new TextData(character.ToString(), position, TextData.TYPE_FIXED));
                        }
                        else if (mInputText.Equals(""))
                        {
                            list.Add(new TextData(character.ToString(), position, TextData.TYPE_HINT));
                        }
                        else
                        {
                            list.Add(new TextData(mInputText[position].ToString(), position, TextData.TYPE_HINT_COMP));
                        }
                        position++;
                        break;
                }
            }
            return list;
        }

        /// <summary>
        /// Enter is enabled only when no slot text is empty. Fixed slots and sign slots always hold
        /// a character, so only empty digit slots block it.
        /// </summary>
        private void CheckEnter(List<TextData> text)
        {
            bool complete = true;
            foreach (TextData data in text)
            {
                if (data.TEXT.Equals(""))
                {
                    complete = false;
                    break;
                }
            }

            btEnter.IsEnabled = complete;
            btEnter.Foreground = new SolidColorBrush(complete ? Colors.White : Colors.Gray);
        }

        private void SetFontSize(int size)
        {
            foreach (TextBlock block in mTextBlocks)
            {
                block.FontSize = size;
            }
            foreach (TextBlock marker in mTextBlocksTarget)
            {
                marker.FontSize = size;
            }
        }

        /// <summary>
        /// Digit buttons and the sign buttons are always in opposite enabled states.
        /// </summary>
        private void SetBtEnable(bool flag)
        {
            IsHint = flag;
            foreach (Button digit in new[] { bt0, bt1, bt2, bt3, bt4, bt5, bt6, bt7, bt8, bt9 })
            {
                digit.IsEnabled = !IsHint;
            }
            btPlus.IsEnabled = IsHint;
            btMinus.IsEnabled = IsHint;
        }

        private void bt7_Click(object sender, RoutedEventArgs e)
        {
            AddText("7");
        }

        private void bt8_Click(object sender, RoutedEventArgs e)
        {
            AddText("8");
        }

        private void bt9_Click(object sender, RoutedEventArgs e)
        {
            AddText("9");
        }

        private void btBack_Click(object sender, RoutedEventArgs e)
        {
            RemoveText();
        }

        private void bt4_Click(object sender, RoutedEventArgs e)
        {
            AddText("4");
        }

        private void bt5_Click(object sender, RoutedEventArgs e)
        {
            AddText("5");
        }

        private void bt6_Click(object sender, RoutedEventArgs e)
        {
            AddText("6");
        }

        private void btPlus_Click(object sender, RoutedEventArgs e)
        {
            AddText("+");
        }

        private void bt1_Click(object sender, RoutedEventArgs e)
        {
            AddText("1");
        }

        private void bt2_Click(object sender, RoutedEventArgs e)
        {
            AddText("2");
        }

        private void bt3_Click(object sender, RoutedEventArgs e)
        {
            AddText("3");
        }

        private void btMinus_Click(object sender, RoutedEventArgs e)
        {
            AddText("-");
        }

        private void bt0_Click(object sender, RoutedEventArgs e)
        {
            AddText("0");
        }

        private void btEnter_Click(object sender, RoutedEventArgs e)
        {
            SendEnteredText();
        }

        /// <summary>
        /// The message is the tag, a comma and every slot's text joined in order. For example, tag
        /// "A" with slots "1", "-", "2" gives "A,1-2". This does not close the window.
        /// </summary>
        private void SendEnteredText()
        {
            MEventArgs args = new MEventArgs();
            args.Message = mTag + ",";
            foreach (TextData data in mTextList)
            {
                args.Message += data.TEXT;
            }
            isEnter = true;
            OnBtEnterClick(args);
        }

        /// <summary>
        /// Closing without Enter still raises BtEnterClickEvent, with an empty Message.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!isEnter)
            {
                MEventArgs args = new MEventArgs();
                args.Message = "";
                OnCloseClick(args);
            }
        }

        protected virtual void OnBtEnterClick(MEventArgs e)
        {
            MEventHandler handler = BtEnterClickEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises BtEnterClickEvent, the same event as Enter, so listeners tell a cancel from a
        /// result by the empty Message.
        /// </summary>
        protected virtual void OnCloseClick(MEventArgs e)
        {
            MEventHandler handler = BtEnterClickEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Keyboard input mirrors the buttons. Digits work only off sign slots, plus and minus only
        /// on them, Back and Delete both erase, and Return sends only while Enter is enabled.
        /// </summary>
        private void mInputGrid_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.D0:
                case Key.NumPad0:
                    if (!IsHint) AddText("0");
                    break;
                case Key.D1:
                case Key.NumPad1:
                    if (!IsHint) AddText("1");
                    break;
                case Key.D2:
                case Key.NumPad2:
                    if (!IsHint) AddText("2");
                    break;
                case Key.D3:
                case Key.NumPad3:
                    if (!IsHint) AddText("3");
                    break;
                case Key.D4:
                case Key.NumPad4:
                    if (!IsHint) AddText("4");
                    break;
                case Key.D5:
                case Key.NumPad5:
                    if (!IsHint) AddText("5");
                    break;
                case Key.D6:
                case Key.NumPad6:
                    if (!IsHint) AddText("6");
                    break;
                case Key.D7:
                case Key.NumPad7:
                    if (!IsHint) AddText("7");
                    break;
                case Key.D8:
                case Key.NumPad8:
                    if (!IsHint) AddText("8");
                    break;
                case Key.D9:
                case Key.NumPad9:
                    if (!IsHint) AddText("9");
                    break;
                case Key.Back:
                case Key.Delete:
                    RemoveText();
                    break;
                case Key.OemPlus:
                case Key.Add:
                    if (IsHint) AddText("+");
                    break;
                case Key.OemMinus:
                case Key.Subtract:
                    if (IsHint) AddText("-");
                    break;
                case Key.Return:
                    if (btEnter.IsEnabled)
                    {
                        SendEnteredText();
                    }
                    break;
            }
        }

        /// <summary>
        /// TYPE is one of four values: an editable digit slot, a fixed template character, a sign
        /// slot still showing its template character, or a sign slot that has been typed.
        /// </summary>
        private class TextData
        {
            public const int TYPE_NOMAL = 0;
            public const int TYPE_FIXED = 1;
            public const int TYPE_HINT = 2;
            public const int TYPE_HINT_COMP = 3;

            public string TEXT = "";
            public int POSITION = 0;
            public int TYPE = 0;

            public TextData(string text, int pos, int type)
            {
                TEXT = text;
                POSITION = pos;
                TYPE = type;
            }
        }

        public class MEventArgs : EventArgs
        {
            public string Message;
        }

        public delegate void MEventHandler(object sender, MEventArgs e);
    }
}
