// Stand-in for RadicalRoutine (a coroutine helper): Run wraps a coroutine body so that every IEnumerator
// it yields runs nested to its end before the body goes on; other yielded values pass out to the engine.
using System.Collections;
using System.Collections.Generic;

public static class RadicalRoutine
{
    public static IEnumerator Run(IEnumerator body)
    {
        Stack<IEnumerator> stack = new Stack<IEnumerator>();
        stack.Push(body);
        while (stack.Count > 0)
        {
            IEnumerator top = stack.Peek();
            if (!top.MoveNext())
            {
                stack.Pop();
            }
            else if (top.Current is IEnumerator nested)
            {
                stack.Push(nested);
            }
            else
            {
                yield return top.Current;
            }
        }
    }
}
