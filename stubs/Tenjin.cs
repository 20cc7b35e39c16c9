// Plain stand-in for the Tenjin attribution SDK: a session is printed instead of sent.
using System.Collections.Generic;
using UnityEngine;

public static class Tenjin
{
    private static readonly Dictionary<string, BaseTenjin> instances = new Dictionary<string, BaseTenjin>();

    public static BaseTenjin getInstance(string apiKey)
    {
        if (!instances.TryGetValue(apiKey, out BaseTenjin instance))
        {
            instances[apiKey] = instance = new BaseTenjin(apiKey);
        }
        return instance;
    }
}

public class BaseTenjin
{
    private readonly string apiKey;

    public BaseTenjin(string apiKey)
    {
        this.apiKey = apiKey;
    }

    public void Connect()
    {
        Debug.Log("Tenjin: session started for " + apiKey);
    }
}
