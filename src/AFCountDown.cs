/*
 * Counts down once per second and writes the remaining time into a UILabel as H:MM:SS, then calls
 * an optional callback when the count reaches zero. TimeRun must be run as a Unity coroutine, and
 * UpdateTime can change the shared counter while it runs.
 */
using UnityEngine;
using System.Collections;
using System;

public class AFCountDown
{

    private System.Action _callback;
    private UILabel _label;
    private int _timeLeft;
    private int _SXHours;
    private int _SXMinutes;
    private int _SXSeconds;
    private string _separator = ":";
    public AFCountDown(int time, UILabel label, Action callback)
    {
        _timeLeft = time;
        _label = label;
        _callback = callback;
    }
    public void UpdateTime(int time)
    {
        _timeLeft = time;
    }

    public IEnumerator TimeRun()
    {
        while (_timeLeft > 0)
        {
            // The counter is decremented before formatting, so a start of 90 first shows 0:01:29.
            // Hours are not zero-padded and are not wrapped at 24.
            _timeLeft--;
            _SXHours = _timeLeft / 3600;
            _SXMinutes = (_timeLeft / 60) % 60;
            _SXSeconds = _timeLeft % 60;
            string str_SXMinutes = _SXMinutes >= 10 ? _SXMinutes.ToString() : "0" + _SXMinutes.ToString();
            string str_SXSeconds = _SXSeconds >= 10 ? _SXSeconds.ToString() : "0" + _SXSeconds.ToString();
            string str = _SXHours + _separator + str_SXMinutes + _separator + str_SXSeconds;
            _label.text = str;
            yield return new WaitForSeconds(1.0f);
        }
        // This is also reached at once when the starting time is zero or negative.
        if (_callback != null)
            _callback();
    }
}
