/*
 * Declares three callbacks that an implementing scene manager must provide; one takes a bool flag.
 */
using UnityEngine;

/// <summary>
/// シーンマネージャ用のインターフェース
/// </summary>
public interface ISceneManager {
    void sceneIsTop(bool istop);
    void androidBackKeyPushed();
    void showADs();
}
