/*
 * Shared helpers for scene flow. They cover showing the death panel, debounced Invoke calls, and
 * loading scenes directly or asynchronously. Each path resets PlayerInputManager so the next scene
 * starts from a fresh PlayerInput. The async load shows a progress bar, holds the scene at the
 * ready point, and waits for the Load map's Continue action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.InputSystem;

namespace Assets.Static
{

    /// <summary>
    /// Class with main methods
    /// </summary>
    static class GeneralFunctions
    {
        public static void ActivateDeathScene()
        {
            // The input object is replaced before the panel shows, so gameplay bindings made on
            // the old one stop firing.
            PlayerInputManager.Restart();
            // Expects a "death" tagged object whose first child is the panel.
            GameObject.FindGameObjectWithTag("death").transform.GetChild(0).gameObject.SetActive(true);
        }
        
        public static void InvokeRemoveLapseTime(MonoBehaviour objectToRun, string name, float time = 0.1f)
        {
            // Cancelling first debounces: repeated calls within time push the single pending call
            // later.
            objectToRun.CancelInvoke(name);
            objectToRun.Invoke(name, time);
        }

        

        /// <summary>
        /// Load the scene
        /// </summary>
        /// <param name="scene">scene name</param>
        public static void LoadScene(string scene)
        {
            SceneManager.LoadScene(scene);
            PlayerInputManager.Restart();
        }

        /// <summary>
        /// Asynchron scene loading
        /// </summary>
        /// <param name="name">scene name</param>
        /// <param name="loadpan">load menu</param>
        /// <param name="bar">load bar</param>
        public static IEnumerator AsyncLoad(string name, GameObject loadpan, Slider bar, GameObject annotation)
        {
            PlayerInputManager.OpenLoad();
            Time.timeScale = 0f;
            loadpan.SetActive(true);
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(name);
            // With activation held, progress stops at 0.9 until activation is allowed, which the
            // check below relies on.
            asyncLoad.allowSceneActivation = false;
            while (!asyncLoad.isDone)
            {
                bar.value = asyncLoad.progress;
                if (asyncLoad.progress >= 0.9f && !asyncLoad.allowSceneActivation)
                {
                    annotation.SetActive(true);
                    if (PlayerInputManager.PlayerInput.Load.Continue.IsPressed())
                    {
                        PlayerInputManager.Restart();
                        asyncLoad.allowSceneActivation = true;
                        Time.timeScale = 1f;
                    }
                }
                // Yielding null resumes every frame even with timeScale at 0, so the loop keeps
                // polling Continue.
                yield return null;
            }
        }
    }
}
