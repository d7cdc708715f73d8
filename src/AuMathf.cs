/*
 * Parses two long decimal strings into BigInteger values, subtracts the second from the first and
 * logs the inputs and the difference, or logs one message if a parse fails; Init is empty.
 */
using System.Numerics;
using UnityEngine;

public class AuMathf:SingletonTemplate< AuMathf>
{
    public void Init()
    {
    }

    public void TestMathf()
    {
        string numberOne = "213909432890785430234578249307582349073480712389072348912448" +
            "213909432890785430234578249307582349073480712389072348912447" +
            "213909432890785430234578249307582349073480712389072348912447" +
            "213909432890785430234578249307582349073480712389072338912447";
        string numberTwo = "213909432890785430234578249307582349073480712389072348912447" +
            "213909432890785430234578249307582349073480712389072348912447" +
            "213909432890785430234578249307582349073480712389072348912447" +
            "213909432890785430234578249307582349073480712389072348912447";
        BigInteger valueOne = new BigInteger();
        BigInteger valueTwo = new BigInteger();
        // Short-circuit: numberTwo is parsed only if numberOne parsed.
        if (BigInteger.TryParse(numberOne,out valueOne) && BigInteger.TryParse(numberTwo, out valueTwo))
        {
            // BigInteger subtraction is exact at any length and goes negative when the second
            // value is larger.
            var result = valueOne - valueTwo;
            Debug.Log($"输入的值为：{numberOne} && {numberTwo} \n输出的值为{result}");
        }
        else
        {
            Debug.Log("转换失败！");
        }
    }
}
