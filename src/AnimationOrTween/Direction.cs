using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// Forward is 1 and Reverse is -1, so the value can be used as a sign. Toggle is 0 and flips
    /// the current direction.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// 依照动画参数播放.
        /// </summary>

        Forward = 1,

        /// <summary>
        /// 会沿着动画的反向开始播放并自动放到最后.
        /// </summary>

        Reverse = -1,

        /// <summary>
        /// 将会翻转动画的朝向
        /// </summary>

        Toggle = 0,
    }
}
