/*
 * Shows one medal card at a time on the screen. The manager creates one overlay canvas the first
 * time it is needed, keeps it across scene loads, and passes every medal to that overlay's view.
 * The view builds its card once. Present resets the text, colours and timer. Update runs on
 * unscaled time: it waits out the entry delay, fades and slides the card in, holds it, then fades
 * it out and hides it. A new medal replaces the card on screen and restarts the timing, because
 * nothing is queued.
 */
using System;
using BepInEx.Configuration;
using R2API.Networking;
using R2API.Networking.Interfaces;
using RoR2;
using RoR2.UI;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Holds the data for one card. When shown, null text fields become empty strings and a null
    /// Symbol becomes a star. A DurationSeconds value below 2 is raised to 2.
    /// </summary>
    internal sealed class MissionMedalNotification
    {
        internal string Category;
        internal string Title;
        internal string Description;
        internal string Symbol;
        internal Color Accent;
        internal float DurationSeconds;
    }

    internal static class MissionMedalNotificationManager
    {
        /// <summary>
        /// The one shared view, created by the first Show call that has a non-null medal.
        /// </summary>
        static MissionMedalNotificationView view;

        internal static void Show(MissionMedalNotification medal)
        {
            // A null medal returns before the overlay is created.
            if (medal == null)
            {
                return;
            }

            if (view == null)
            {
                GameObject viewObject = new GameObject("USU Mission Medals Overlay", typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler));
                UnityEngine.Object.DontDestroyOnLoad(viewObject);
                var canvas = viewObject.GetComponent<Canvas>();
                canvas.renderMode = RenderMode.ScreenSpaceOverlay;
                canvas.overrideSorting = true;
                // A high sorting order, so the overlay draws above canvases with a lower order.
                canvas.sortingOrder = 30000;
                canvas.pixelPerfect = false;
                var scaler = viewObject.GetComponent<CanvasScaler>();
                // Sizes are in 1920x1080 reference units, with width and height weighted equally,
                // so the card's pixel values scale with the screen.
                scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
                scaler.referenceResolution = new Vector2(1920f, 1080f);
                scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
                scaler.matchWidthOrHeight = 0.5f;
                view = viewObject.AddComponent<MissionMedalNotificationView>();
            }

            view.Present(medal);
        }
    }

    /// <summary>
    /// Presents a mission-medal card near the bottom of the screen.
    /// </summary>
    public sealed class MissionMedalNotificationView : MonoBehaviour
    {
        /// <summary>
        /// Times are in seconds and the offset is in reference pixels above the bottom edge.
        /// </summary>
        const float BottomOffset = 205f;
        const float EntryDelay = 0.65f;
        const float FadeIn = 0.30f;
        const float FadeOut = 0.55f;

        GameObject card;
        CanvasGroup group;
        RectTransform cardRect;
        Image accentStrip;
        Image seal;
        HGTextMeshProUGUI category;
        HGTextMeshProUGUI title;
        HGTextMeshProUGUI description;
        HGTextMeshProUGUI symbol;
        /// <summary>
        /// elapsed counts from Present and includes EntryDelay. life is the visible span that
        /// starts after the delay.
        /// </summary>
        float elapsed;
        float life;
        bool playing;

        internal void Present(MissionMedalNotification medal)
        {
            if (card == null)
            {
                BuildCard();
            }

            category.text = medal.Category ?? string.Empty;
            title.text = medal.Title ?? string.Empty;
            description.text = medal.Description ?? string.Empty;
            symbol.text = medal.Symbol ?? "★";
            accentStrip.color = medal.Accent;
            // The seal behind the symbol is the accent scaled to 24% and almost opaque; for
            // example, an accent of (1, 0.5, 0) gives (0.24, 0.12, 0).
            seal.color = new Color(medal.Accent.r * 0.24f, medal.Accent.g * 0.24f, medal.Accent.b * 0.24f, 0.98f);
            symbol.color = medal.Accent;
            elapsed = 0f;
            life = Mathf.Max(2f, medal.DurationSeconds);
            playing = true;
            // Hiding the card and zeroing its alpha makes a replaced card start hidden again, so
            // it does not stay at its old opacity during the new entry delay.
            card.SetActive(false);
            group.alpha = 0f;
        }

        void Update()
        {
            if (!playing || card == null)
            {
                return;
            }

            // Unscaled time keeps the animation running when the game's time scale is zero.
            elapsed += Time.unscaledDeltaTime;
            if (elapsed < EntryDelay)
            {
                return;
            }

            if (!card.activeSelf)
            {
                card.SetActive(true);
            }

            // The card is on screen for EntryDelay plus life seconds in total.
            float showing = elapsed - EntryDelay;
            if (showing > life)
            {
                playing = false;
                card.SetActive(false);
                return;
            }

            // Alpha is the smaller of the fade-in and fade-out ramps. With life 2 and elapsed
            // 0.80, showing is 0.15, fadeIn is 0.5, fadeOut is 1, so alpha is 0.5 and y is 205 −
            // 0.5×28 = 191. At showing 1.7, fadeOut is 0.3/0.55 ≈ 0.55.
            float fadeIn = Mathf.Clamp01(showing / FadeIn);
            float fadeOut = Mathf.Clamp01((life - showing) / FadeOut);
            float visibility = Mathf.Min(fadeIn, fadeOut);
            group.alpha = visibility;
            // The card slides up 28 units only while fading in, and stays at BottomOffset while
            // fading out.
            cardRect.anchoredPosition = new Vector2(0f, BottomOffset - (1f - fadeIn) * 28f);
        }

        void BuildCard()
        {
            card = new GameObject("USU Medal Card", typeof(RectTransform), typeof(CanvasRenderer), typeof(Image), typeof(CanvasGroup));
            card.transform.SetParent(transform, false);
            cardRect = card.GetComponent<RectTransform>();
            // The card is anchored at the bottom centre, and its children are placed relative to
            // its centre. On the 625-wide card, the 7-wide accent strip at −309 covers −312.5 to
            // −305.5, along the left edge.
            cardRect.anchorMin = new Vector2(0.5f, 0f);
            cardRect.anchorMax = new Vector2(0.5f, 0f);
            cardRect.pivot = new Vector2(0.5f, 0.5f);
            cardRect.sizeDelta = new Vector2(625f, 108f);
            cardRect.anchoredPosition = new Vector2(0f, BottomOffset);

            var background = card.GetComponent<Image>();
            background.color = new Color(0.045f, 0.075f, 0.105f, 0.950f);
            // With raycasts off, clicks pass through the card to the UI beneath it.
            background.raycastTarget = false;
            group = card.GetComponent<CanvasGroup>();
            group.interactable = false;
            group.blocksRaycasts = false;
            group.alpha = 0f;

            accentStrip = AddImage("Accent", card.transform, new Vector2(-309f, 0f), new Vector2(7f, 108f));
            seal = AddImage("Medal Seal", card.transform, new Vector2(-259f, 0f), new Vector2(71f, 71f));
            symbol = AddText("Medal Symbol", card.transform, new Vector2(-259f, 0f), new Vector2(68f, 68f), 36f, TextAlignmentOptions.Center, FontStyles.Bold);
            // The text column, centred at x 49 and 480 wide, covers −191 to 289, to the right of
            // the seal at −259.
            category = AddText("Medal Category", card.transform, new Vector2(49f, 29f), new Vector2(480f, 21f), 16f, TextAlignmentOptions.Left, FontStyles.Normal);
            category.color = new Color(0.74f, 0.81f, 0.85f, 1f);
            title = AddText("Medal Title", card.transform, new Vector2(49f, 2f), new Vector2(480f, 34f), 25f, TextAlignmentOptions.Left, FontStyles.Bold);
            title.color = Color.white;
            description = AddText("Medal Description", card.transform, new Vector2(49f, -31f), new Vector2(480f, 28f), 17f, TextAlignmentOptions.Left, FontStyles.Normal);
            description.color = new Color(0.87f, 0.90f, 0.92f, 1f);
            card.SetActive(false);
        }

        static Image AddImage(string name, Transform parent, Vector2 position, Vector2 size)
        {
            GameObject o = new GameObject(name, typeof(RectTransform), typeof(CanvasRenderer), typeof(Image));
            o.transform.SetParent(parent, false);
            var rect = o.GetComponent<RectTransform>();
            rect.anchorMin = new Vector2(0.5f, 0.5f);
            rect.anchorMax = new Vector2(0.5f, 0.5f);
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.anchoredPosition = position;
            rect.sizeDelta = size;
            var image = o.GetComponent<Image>();
            image.raycastTarget = false;
            return image;
        }

        static HGTextMeshProUGUI AddText(string name, Transform parent, Vector2 position, Vector2 size, float textSize,
            TextAlignmentOptions align, FontStyles style)
        {
            GameObject o = new GameObject(name, typeof(RectTransform), typeof(CanvasRenderer));
            o.transform.SetParent(parent, false);
            var rect = o.GetComponent<RectTransform>();
            rect.anchorMin = new Vector2(0.5f, 0.5f);
            rect.anchorMax = new Vector2(0.5f, 0.5f);
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.anchoredPosition = position;
            rect.sizeDelta = size;
            var text = o.AddComponent<HGTextMeshProUGUI>();
            text.fontSize = textSize;
            text.fontStyle = style;
            text.alignment = align;
            text.enableAutoSizing = false;
            // With wrapping off and ellipsis overflow, long text stays on one line and is cut off
            // with an ellipsis at the box width.
            text.enableWordWrapping = false;
            text.overflowMode = TextOverflowModes.Ellipsis;
            text.raycastTarget = false;
            return text;
        }
    }
}
