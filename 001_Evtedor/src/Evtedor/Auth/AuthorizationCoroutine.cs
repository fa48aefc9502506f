/*
 * Runs one delayed authorization call from a throwaway GameObject. Create makes the object and
 * starts the coroutine; the coroutine waits a tenth of a second, calls Auth(true) and destroys its
 * own object.
 */
using Elravan.Auth;
using System.Collections;
using UnityEngine;

namespace Evtedor.Auth
{
    public class AuthorizationCoroutine : MonoBehaviour
    {
        public static void Create(IAuthManager authManager)
        {
            var coroutineObj = new GameObject("AuthorizationCoroutine");
            var authorization = coroutineObj.AddComponent<AuthorizationCoroutine>();

            authorization.StartAuthCoroutine(authManager);
        }

        private void StartAuthCoroutine(IAuthManager authManager)
        {
            StartCoroutine(Auth(authManager));
        }

        private IEnumerator Auth(IAuthManager authManager)
        {
            // WaitForSeconds counts scaled time, so with Time.timeScale at zero the wait never
            // ends.
            yield return new WaitForSeconds(0.1f);
            authManager.Auth(true);

            Destroy(gameObject);
        }
    }
}
