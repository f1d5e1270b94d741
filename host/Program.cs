// The Unity player's part: loads the Login scene, runs frames at a fixed step and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Each loop pass advances the engine by one 1/30 s frame, and the loop is paced to the
        /// wall clock.
        /// </summary>
        const float Step = 1f / 30f;
        /// <summary>
        /// Only set when --server is passed; otherwise the server command reports an error.
        /// </summary>
        static GameServer.Server server;

        public static void Main(string[] args)
        {
            if (Array.IndexOf(args, "--server") >= 0)
            {
                // The port defaults to 10000 when the variable is unset or empty. A non-numeric
                // value makes int.Parse throw before the loop starts.
                string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
                server = new GameServer.Server();
                server.Start(string.IsNullOrEmpty(port) ? 10000 : int.Parse(port));
            }
            BlockingCollection<string> lines = new BlockingCollection<string>();
            // The reader is a background thread, so a blocked ReadLine does not keep the process
            // alive. End of input calls CompleteAdding, which lets the main loop finish.
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            // Scenes are registered first, so the login scene's builder is known when it loads.
            Scenes.Register();
            Engine.LoadScene(GameUtil.SCENE_LOGIN);
            Stopwatch clock = Stopwatch.StartNew();
            // next is the clock time the next frame is due, and waitUntil is the earliest time the
            // next command may be taken.
            double next = 0, waitUntil = 0;
            while (!Engine.QuitRequested)
            {
                string command;
                // At most one command is taken per frame, and none while a wait runs. For example,
                // "wait 2" taken at 1.0 s sets waitUntil to 3.0, so the next command is taken on
                // the first frame at or after 3.0, about 60 frames later.
                if (clock.Elapsed.TotalSeconds >= waitUntil && lines.TryTake(out command))
                {
                    waitUntil = clock.Elapsed.TotalSeconds + Run(command.Trim());
                }
                else if (lines.IsCompleted && clock.Elapsed.TotalSeconds >= waitUntil)
                {
                    break;
                }
                Engine.Step(Step);
                next += Step;
                // The sleep is measured against the running total next rather than the last frame,
                // so lateness does not build up. When behind, frames run back to back until the
                // loop catches up.
                double sleep = next - clock.Elapsed.TotalSeconds;
                if (sleep > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(sleep));
                }
            }
            if (server != null)
            {
                // The server is stopped whether the loop ended through quit or through end of
                // input.
                server.Stop();
            }
        }

        /// <summary>Carries out one command; returns the seconds of frames to run before the next.</summary>
        static double Run(string command)
        {
            // Splits the line into the command word and the remaining text, at most two parts; the
            // caller has already trimmed it.
            string[] parts = command.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return 0;
            }
            string rest = parts.Length > 1 ? parts[1] : string.Empty;
            try
            {
                switch (parts[0])
                {
                    case "wait":
                        // The invariant culture means "0.5" always parses. This is the only case
                        // that returns a non-zero wait; a bad number goes to the catch and returns
                        // 0.
                        return double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture);
                    case "tree":
                        Console.Write(Tree(rest));
                        break;
                    case "click":
                        // Find throws ArgumentException for a missing object, which the catch
                        // below prints as "error: no active object" followed by the path.
                        UICamera.Click(Find(rest));
                        break;
                    case "press":
                        // Press feeds the device touch down before NGUI's press. Release reverses
                        // the order, NGUI first and then the touch up.
                        Touch(Find(rest), true, false, Vector2.zero);
                        UICamera.Press(Find(rest), true);
                        break;
                    case "release":
                        UICamera.Press(Find(rest), false);
                        Touch(Find(rest), false, true, Vector2.zero);
                        break;
                    case "drag":
                        string[] drag = rest.Split(' ');
                        // When the named object is not the one currently pressed, the drag is fed
                        // as a whole gesture: down, move and up in one call. Otherwise only the
                        // move is added to the pressed finger. Missing arguments throw and are
                        // caught below.
                        bool gesture = UICamera.currentTouch.pressed != Find(drag[0]);
                        Touch(Find(drag[0]), gesture, gesture, new Vector2(float.Parse(drag[1]), float.Parse(drag[2])));
                        UICamera.Drag(Find(drag[0]), new Vector2(float.Parse(drag[1]), float.Parse(drag[2])));
                        break;
                    case "type":
                        // The text is everything after the object path, so it may contain spaces.
                        // It is empty when there is none.
                        string[] type = rest.Split(new[] { ' ' }, 2);
                        UICamera.Type(Find(type[0]), type.Length > 1 ? type[1] : string.Empty);
                        break;
                    case "key":
                        // Key names are parsed ignoring case.
                        Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                        break;
                    case "server":
                        if (server == null)
                        {
                            Console.WriteLine("error: no server (start with --server)");
                        }
                        else
                        {
                            server.HandleLine(rest);
                        }
                        break;
                    case "quit":
                        Engine.QuitRequested = true;
                        break;
                    default:
                        Console.WriteLine("error: unknown command " + parts[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                // Any failing command prints its message and counts as taking no wait.
                Console.WriteLine("error: " + e.Message);
            }
            return 0;
        }

        /// <summary>
        /// The last position fed to the device, in screen pixels. Press, drag and release share it,
        /// so a release lifts the touch where the drag left it.
        /// </summary>
        static Vector2 finger;

        /// <summary>The device's touch under the press or drag, as OzTouchInput reads it (screen pixels): down at the
        /// object's place on the UI camera, moved by the drag, up at the end.</summary>
        static void Touch(GameObject go, bool down, bool up, Vector2 delta)
        {
            if (down)
            {
                // Projects the object's world position through the current UI camera, or uses the
                // origin when there is no camera.
                finger = UICamera.currentCamera == null ? Vector2.zero : (Vector2)UICamera.currentCamera.WorldToScreenPoint(go.transform.position);
                OzTouchInput.FeedDown(finger);
            }
            // Press and release pass a zero delta, so they feed no move.
            if (delta != Vector2.zero)
            {
                finger += delta;
                OzTouchInput.FeedMove(finger);
            }
            if (up)
            {
                OzTouchInput.FeedUp(finger);
            }
        }

        static GameObject Find(string path)
        {
            // GameObject.Find only returns active objects, and this throws instead of returning
            // null.
            GameObject go = GameObject.Find(path);
            if (go == null)
            {
                throw new ArgumentException("no active object " + path);
            }
            return go;
        }

        /// <summary>The active objects under PATH (or every root), their components and widget state.</summary>
        public static string Tree(string path)
        {
            StringBuilder text = new StringBuilder();
            if (!string.IsNullOrEmpty(path))
            {
                Write(text, Find(path).transform, 0);
                return text.ToString();
            }
            // FindObjectsOfType only returns active objects. Only those without a parent start a
            // subtree.
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                if (t.parent == null)
                {
                    Write(text, t, 0);
                }
            }
            return text.ToString();
        }

        static void Write(StringBuilder text, Transform t, int depth)
        {
            // An inactive object is skipped together with its whole subtree.
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            // Each line is indented two spaces per depth and holds the name, a colon, and each
            // component's type name except Transform.
            text.Append(' ', depth * 2).Append(t.name).Append(':');
            foreach (Component c in t.GetComponents<Component>())
            {
                if (c is Transform)
                {
                    continue;
                }
                text.Append(' ').Append(c.GetType().Name);
                // Only these widget types, and audio sources with a clip, add their state in
                // brackets after the type name.
                if (c is UILabel)
                {
                    text.Append("[\"").Append(((UILabel)c).text).Append("\"]");
                }
                else if (c is UISprite)
                {
                    text.Append('[').Append(((UISprite)c).spriteName).Append(']');
                }
                else if (c is UIToggle)
                {
                    text.Append('[').Append(((UIToggle)c).value).Append(']');
                }
                else if (c is UISlider)
                {
                    text.Append('[').Append(((UISlider)c).value).Append(']');
                }
                else if (c is UIInput)
                {
                    text.Append("[\"").Append(((UIInput)c).value).Append("\"]");
                }
                else if (c is AudioSource && ((AudioSource)c).clip != null)
                {
                    text.Append('[').Append(((AudioSource)c).clip.name).Append(']');
                }
            }
            text.Append('\n');
            // Children are written in hierarchy order, one level deeper.
            foreach (Transform child in t)
            {
                Write(text, child, depth + 1);
            }
        }
    }
}
