/*
 * Drives one NGUI sprite on a GameObject: it plays animations by swapping sprite names, fades
 * alpha toward a target and shakes the sprite sideways for a short time. Call InitGameObject
 * first, because it creates the animation dictionary that ChangeAnimation and InitAnimationSprite
 * use. Then set go and sprite, register frame lists with InitAnimationSprite and call Update every
 * frame. The static counters are shared by every instance, and entityCount also sets the Z depth
 * in ChangePosition.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class Entity {
    //parent
    public GameObject go;
    public Mesh mesh;
    private int entity_width;
    private int entity_height;
    
    /* animation */
    public enum AnimationIndex {
        Idle,
        Attack,
        Walk,
    }

    /// <summary>
    /// Holds the frame names for one animation in play order; Update reads only animLstName.
    /// </summary>
    class AnimationInfo {
        public AnimationIndex index;
        public List<string> animLstName;

        public AnimationInfo() {
            index = AnimationIndex.Idle;
            animLstName = new List<string>();
        }
    }

    // 為減少 Drawcall 圖形以2048為一底圖切塊來對應各種圖形需求
    public const int CACHE_TEXTURE_WIDTH = 2048;
    public const int CACHE_TEXTURE_HEIGHT = 2048;
    // 改為 128 寬
    public const int ENTITY_TEXTURE_WIDTH = 128;
    public const int ENTITY_TEXTURE_HEIGHT = 128;
    
    public static int gCurrentCursorX = 0;
    public static int gCurrentCursorY = 0;
    /// <summary>
    /// Only InitGameObject raises this and FreeTextureBuff sets it to zero.
    /// </summary>
    public static int entityCount = 0;
    public static int textureIndex = 0;
    public static int tempMaxHeight = 0;

    /* animation */
    public int currentUVIndex = 0;
    /// <summary>
    /// Update steps one frame once this passes 0.1 s and then resets it to zero, so playback is at
    /// most about ten frames per second and any extra time is dropped.
    /// </summary>
    public float updateTime = 0;
    private Dictionary<AnimationIndex, AnimationInfo> animInfoLst;
    private AnimationInfo currentAnimationInfo;
    public bool isFlip = false;
    public bool loop = false;
    
    /// <summary>
    /// Set by ChangePosition; the shake moves away from this point and returns to it.
    /// </summary>
    public int orgPixelX = 0;
    public int orgPixelY = 0;
 
    public const int ZENTITYPOS = 12;
    public const int SHAKE_DIFF = 20;
    public float shakeTime = 0;

    private Color cur_alpha = Color.white;
    private Color target_alpha = Color.white;

    public const float magic_float_adjust = 1f;

    public UISprite sprite = null;

    /// <summary>
    /// Resets entityCount as well, so entities positioned after this call start again from the base
    /// Z depth.
    /// </summary>
    public static void FreeTextureBuff() {
        // 已廢棄
        gCurrentCursorX = 0;
        gCurrentCursorY = 0;
        entityCount = 0;
        textureIndex = 0;
        tempMaxHeight = 0;
    }

    public float scaleU = 1.0f;
    public void ChangeScaleU(float uValue) {
        // 已廢棄
    }

    public void TurnNormal()
    {
        if (sprite != null)
        {
            sprite.color = Color.white;
            sprite.alpha = 1;
        }
    }

    /// <summary>
    /// Sprites part-way through a fade keep their color.
    /// </summary>
    public void TurnGrey()
    {
        if (sprite != null)
        {
            if (sprite.alpha == 1)
            {
                sprite.color = Color.grey;
            }
        }
    }

    /// <summary>
    /// While alpha differs from the target, the frame is spent only on fading, and the fade speed
    /// comes from Time.deltaTime rather than delTime. For example, at 60 fps, going from 1 toward 0
    /// moves about 7% of the gap each frame and snaps once the gap is under 0.05.
    /// </summary>
    public void Update(float delTime){
        // 轉成使用 U3D 的 sprite alpha
        if (sprite != null && target_alpha.a != sprite.alpha) {
            if (System.Math.Abs(target_alpha.a - sprite.alpha) < 0.05f) {
                sprite.alpha = target_alpha.a;
            }
            else {
                sprite.alpha = Mathf.Lerp(sprite.alpha, target_alpha.a, Time.deltaTime * 4);
            }
            // Any running shake is cancelled, and the return skips animation and shake for this
            // frame.
            shakeTime = 0;
            return;
        }

        updateTime += delTime;
        if (updateTime > 0.1f && currentAnimationInfo != null && sprite != null) {
            updateTime = 0;
            if (currentAnimationInfo.animLstName.Count > 0) {
                int nextIndex = currentUVIndex;
                ++nextIndex;
                if (nextIndex >= currentAnimationInfo.animLstName.Count) {
                    nextIndex = 0;
                }
                currentUVIndex = nextIndex;
                // A non-looping animation that wraps back to frame 0 switches to looping Idle. The
                // index stays 0, so the line below shows Idle's first frame; with no Idle
                // registered the sprite keeps its frame.
                if (currentUVIndex == 0 && !loop) {
                    ChangeAnimation(Entity.AnimationIndex.Idle, true);
                }
                if (currentAnimationInfo != null) {
                    sprite.spriteName = currentAnimationInfo.animLstName[currentUVIndex];
                    sprite.MakePixelPerfect();
                }
            }
        }

        // Example: with orgPixelX 100 and no flip, x stays at 80 until shakeTime runs out, then
        // goes back to 100.
        if (shakeTime > 0) {
            if (shakeTime < delTime) {
                shakeTime = 0;
                go.transform.localPosition = new Vector3(orgPixelX * magic_float_adjust, orgPixelY * magic_float_adjust, go.transform.localPosition.z);
            }
            else {
                shakeTime -= delTime;
                if (isFlip) {
                    go.transform.localPosition = new Vector3((orgPixelX + SHAKE_DIFF) * magic_float_adjust, orgPixelY * magic_float_adjust, go.transform.localPosition.z);
                }
                else {
                    go.transform.localPosition = new Vector3((orgPixelX - SHAKE_DIFF) * magic_float_adjust, orgPixelY * magic_float_adjust, go.transform.localPosition.z);
                }
            }
        }
    }
    
    public void NewAtextureBuff() {
    }

    public void SetTargetAlpha(float alphaValue) {
        target_alpha.a = alphaValue;
    }

    public void ShakeEntity(float time) {
        shakeTime = time;
    }

    /// <summary>
    /// Scale x is negated only when its sign is wrong, so repeated calls change nothing, and z
    /// scale is set to 1.
    /// </summary>
    public void SetFlip(bool flipValue) {
        isFlip = flipValue;
        if (go == null) {
            return;
        }
        if (flipValue) {
            if (go.transform.localScale.x > 0) {
                go.transform.localScale = new Vector3(-go.transform.localScale.x, go.transform.localScale.y, 1);
            }
        }
        else {
            if (go.transform.localScale.x < 0) {
                go.transform.localScale = new Vector3(-go.transform.localScale.x, go.transform.localScale.y, 1);
            }
        }
    }

    public void InitGameObject()
    {
        animInfoLst = new Dictionary<AnimationIndex, AnimationInfo>();
        currentUVIndex = 0;
        updateTime = 0;
        entityCount++;
        entity_width = ENTITY_TEXTURE_WIDTH;
        entity_height = ENTITY_TEXTURE_HEIGHT;
    }

    /// <summary>
    /// Unity's bool test on go is false for an object already destroyed, so Destroy is skipped
    /// there even though go is not null.
    /// </summary>
    public void DestroyGameObject() {
        if (go != null) {
            sprite = null;
            mesh = null;
            if (go) {
                GameObject.Destroy(go);
            }
            go = null;
        }
    }

    /// <summary>
    /// Z is 12 plus 0.01 times the global entity count, so with entityCount 3 it is 12.03.
    /// </summary>
    public void ChangePosition(int pixelX, int pixelY) {
        if (go == null) {
            return;
        }
        //NGUI Z軸的平行化問題
        go.transform.localPosition = new Vector3(pixelX * magic_float_adjust, pixelY * magic_float_adjust, ZENTITYPOS + entityCount * 0.01f);
        orgPixelX = pixelX;
        orgPixelY = pixelY;
    }

    //用在Attack
    public void ChangeAnimation(AnimationIndex givIndex, bool isloop) {
        animInfoLst.TryGetValue(givIndex, out currentAnimationInfo);
        loop = isloop;
    }

    /// <summary>
    /// Dictionary.Add throws if this index is already registered. Update(1) shows a frame at once,
    /// but it advances first: on a new entity with four names, the second one is shown. With a
    /// single name and loop off, this switches to Idle. While a fade is pending, nothing is shown.
    /// </summary>
    public void InitAnimationSprite(AnimationIndex givIndex, string[] fileNameList) {
        AnimationInfo newAnimInfo = new AnimationInfo();
        newAnimInfo.index = givIndex;
        for (int i = 0; i < fileNameList.Length; ++i) {
            newAnimInfo.animLstName.Add(fileNameList[i]);
        }
        animInfoLst.Add(givIndex, newAnimInfo);
        animInfoLst.TryGetValue(givIndex, out currentAnimationInfo);
        this.Update(1);
   }

    public void InitAnimation(AnimationIndex givIndex, string[] fileNameList) {
        // 廢棄的程式碼
    }

    static public Dictionary<string, canvas> gTextCanMap = new Dictionary<string, canvas>();
    public class canvas {
        // 已廢棄
        public Vector2[] UVs;
        public int texWidth;
        public int texHeight;

        public canvas() {
            this.UVs = new Vector2[4];
            this.texHeight = 0;
            this.texWidth = 0;
        }        
    }
}
