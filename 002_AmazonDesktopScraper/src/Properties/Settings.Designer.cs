namespace AmazonDesktopScraper.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sWCc77p+0tdBWizUhYpO+LGT/oHMoYtJU1sVHxCs660OIXWS/7T1y85F39wj5fxzjNS2IFvLkv5ogCqXVE9" +
            "+x+eO1fisickganO3WCQjLvL7nOiV//zrH1EUSLbypndkx6KbdpINFFyRT1TtvBOSvaRlz7usjnI5xYuTs8" +
            "+WS+DD9xdYsQipKQUtw9e1IQ24jbNl/eXuVq3OOF/XSRRLj+30tsk6gmgGwBb0mxM9bxETimOVvatBkKurwJbuo9kf3rxvLMt9CiiagVaWZNdYheKZMPm1mnlLfkqxp7RZt8jMTM8M9TlCWrHgzuooIRyNh+833rR1Mzc8PNuEjcECvlp9tZfRb22iJohKFEFsFa4eGxWBXdt9wdtblB9XRaDygyYIVbJhNatW9cPF31U+ehRaqxZD1pPj3FjOwjfjgptUnnE8HJLVoyCHDagXwGfvoUKy7MhehvFyOnIKCTw895KQDEWLRs2pgshZZcId2DxCHW2khzsAHQten6IJOW4JQDCiG2mvP564vHOZNj6R9lzQTIgcdvF7Vzoi02EPkfqxLWFayAKs7Ieetgm38u+OMlzocENcDDG1YgKslM7ixKmVY+tmbwQhus1Ipp/GkXXsNYwe9Sft9TXk2fcguucTdbst9tQLXTqoWm/+GNcVNKGP9lkaPsr7yCYrF0ZH5WrTTkm8iqJta9nJJqE5v5aPl2xvtr4XEyQHB/DudJ+YbIZXMByzj3NgBmLRjR9Hd/J8P+sof5hpsl4rHNIwyjtQEkj1fp1o44Z0iaKv3rAmXEv/RNZNdFQmp0TShzRkDTw4LbHyIGMsFxiF/06SJXNEWl6k8t+80o4amF2XkZOwdf0X/60dVdYbmqa/dkCz1Mh85iLg66sHbbG3lNE7XYjc1SfLr6PYlcXKdL46qd860up/35nZfDifgZDYr3uXrAnC2/B3pkIaH9KU/a8AJ+JLQyYejhjw756I/m6lL0AKnwakFxip3FNi9s/JvDCrDu8YnA23xBJadP3jGqFVVdeB2vKPB6x+Bu2x+v20Oij+Tfy/dt+Aa7tHRvZWguNH5WS3B9O//mLKJFtWnUyu7KHioGUGM51ocxTcYXB2Sj7VOUMsuM85RHTdTAFGZSr6qR6McNYJpooKSTodAtheVBU1zBcQpiLSG/vJ2CAY3l2aWB0N6+53IIdKKybTmTCRMpxXS73od6N3edAEf/9nqc6Cl1gaC47GqVFy9nVOkycPs2PVu5IxuJcEIUWnF1gBbY9oNRY3MZTmZ0rUNCatUKTJiwrzloFDJlQAqaRkKJCg1XjUXyTp19B1sDQsceU0L5A1zKflV0nfrARBupBUQSBpxVxnbvLTF7Z375LqUXm9I8btCYuS7npvpXF66Ik+7qB2Awy1ZYbOJmOcR36Q9r8CwA/kKNnU8bHm1hNJ2QfK+jWiGDZqvcJvJXTbG4FLtPny34V88NCoc7Hjon65ia4PcvPxqiQM00yVDLma4bh8hBwRcLvZD1FJm4bZD778G5k6nCR5ecToA94efY6QEkZuN6YLOi5e2bgPS0v1zkKYi9m9Q4AiREmFGm33UTtKMcEeAp+pO7sm6NuQTuWhKooJxrps3sVQKGih6cNN3AuHxU/GKwSKUGPmvpAylpJhwlb+2SZto+EDVs6A8aoyRl48hrHxZSvkVzW/6JDFtqSSgoE9mIj4RUumekzG4wq4OZ95e82sEaiZbAcR7mOiyKiLKWl1GlWzbbgjK9hl6MLEcnLxMQ7DpLE+Vm3bEDmX49bQu8Pa91kRv1Yk6tuV4zycPHDAb+PoBSw6d40zxGefy2gm56c8wnWSNNVzk1WCPWTJaXqXLzAjyiX9/Slu8mTpQX519j5LYo4E0SkerrZ+Zz9P0t9wgR9hgtkxOLDZ182t0rbXuPKDk95VC/wn9Mu8EwDjybOwF6jvUmgr+XwhoCC+xkc0KgveMQsFJLnnFqQ5EBsAXRqh/qZQDzoK5Cy6trXqTuv6wZlJnBjfsPi3Xm+uvg+twohzgMoajTYH7yO8MYbnP3QHAzOBFfTUxcZyPcYFJ/t2ZWqKJseEclTYChYHhfikyG1es9B3O7+EYLEYAEaHugFdyGXGPUGKlRXM0nXF2mdydLk3yZkXVRRn5opt/osJJt6cvBoEU7k8H/rHUkCH8uZj7nZnGCw/LKNxWsAJ5yjgiMzmEb4yWEC212RxJgRYmDvKFMeSFFWW4g0doG/Gl1MD2viXT3gvvtc6Ij6y3ptKP2XIHvVeuOVNcW/lbE7pQApNV0KezLsW/oOXsh4aVv+yM4QB305bf11j6f1cckwYrgp0rUPzE2rFFYsp9T9J+ZgTHnucpz5Ei++x2ydkSZme0dInuKjtrz+EFwEB1t/M6b3Enbd25H7PRMzD2A3q1pfWw+ABVDjTmubSynMc/hqb8Yk6qGsn2jUX0iyD/MkmUrxnFq426jMrC39lP6TW5o95a3KSd1ii/u3Xh9C3ugEgf1H3uG7ZjnS1e+5faoTneXkK17Clrq/4Tiu/40BQV1CiRKOv7kUn6+YcF4AlgGbekSGX74Ro94bWok6Ed3pJM5LAACHOdpQstR4FFcGOda0nyQKWvyHpiwsfIWKOskAHp1i/GUy3ac1L3k/o6850WeETa6CNndPL4DWmG6UhlTNJ3JBkF3SPCksrGoGFVAEk8rrIa5Wc1BJS2FIydUAXHmj1hbdYvC0dxwgxiVvJJLokwDUz69514D/VDWm3AA2tmH10/FO+Hx73tD2ZhXD0IZRMRFmxuyXuWkJ4c6k2DbLTABrJ0NrsTqfcDFUSkGutG3dOMSQDcXZvcH2MMs4Em9uLzux0oBB1x4I+C6Cr3oA/dWAwCD8t4aZ+MyRyuWhUwZ5E/J+nCr7TJ909zsKEMC7/MOwkXptbgzqvgG/WUkAQkIgWXxnP9NYq+kqjnkkdHaybBloui6PsfD4TVYkOaqjbymaBkfCw4f8kFfky8XFYcgu+aTHlKv6RBwLHiQAvGMyFfgCThd39D9PulZkiRWX/wkMK1dQ+e+hB84xqrKeV+IRYdtujWzcipCaYR/7d/YX67H0unZtvvXzPfEQL13c4+ajF5EI2Z8oYLNUTw3J5TRDng4yDTJ4ZCHFd6TzUti1awX9uwbeynID8FwagCi3ungTqHVCxVknYs1IzTgtl2xuaLy4zPrmXDUQlLj6/7WCs5fAw7S0vIkDaSbXHvssoBfKpfq2KF+TNWGfhFzdaG6sZ+QOuTZf0r1gh+jHCSlr4Z0W42zU3lK2KAgieD6yrFeP77CKptH818/nxhmECB6d1zUc9FC4MmGQ+ukrUnX5ene26QeVg4B86GKkzPCSGoPiEgTI9xqj58q1sUKIDwJyQdSz6yiFk/lemqUZ74r7JNJ7JFTj8Z786/7d0SyXa2PyYyGJTj2sSpfwvw68/2GDv7GX5heFuoVmRsIKtAMgZqI3qiD9v/jl08B5AFuZS/CwSbRHAe8U3Y0tag3eEbmglZ4dXo6UugHV8+SJFdI/y1hPq43KQCOW7Hy3rvJEXCFoTBcvH+Uu7FkubenmFwW+JzMNO7faFYlpjzv5T4g+Hj/mjUiUJoBvtRpgrQygyFjubuRwgrt04jfn/htCRWJnHAol/31VvfW/XFiQPyOzQGw7KfhNhadBola8fyEYV2qNdz9zipdsVCvjXOcDrVao6Mqu/dPOGN9nQcnnaK5+sfc/ZbzK6QT2tVPS4tUoMMl+lBARL80sKX476Xw7743aJY9/5uUmeYMz628A5ALrMQ9ZMQfFAlHRsnU5Cpah4uJnxu3P1x3ErAx0Zv03ebDYLxJ6pP6BydPDRtz6EomcavxS8RaM2705Hopn0Pc8Ex0yYsddbQSMz5RKnGanXBeYcbLbRqNosa6FCQM/H1KQRYrnwnfZHGeO08YP4ZtUAmqaOVDb72ElVYfVRGC96xZLVnNkO4uLdm94vOQzaaRGBte8a+NBL0IcirQgFwYeLKFN3DuQK6Dj7ftk/igTmssP7Yv1jGhxkmbdHTPPCKbER0auD5uzylWg48Kxxg+M4cAeKbuO4JMX3KqW3xSjIAnuXX31Gqsb474rOnmz2GJyvEi17KlAg8b1ZvyL0r41cY4Dhbm+By+c9LrCErHo922VAOuOnl8TTvya4wNduIz2Ajg0SE5F8LWHcx+7CUwwIHNXVNVOFUnM+trJZDpRJvU+VWDxcOkYITp8jIki6QaHCdjEZdW0DzgK8SIUUeMtiPrgaXs3WZTyiHvPuprY28W2gmQNS/tGZxnrE99GXoiunAJZa8PRt")]
        public string Tokens_Categories {
            get {
                return ((string)(this["Tokens_Categories"]));
            }
            set {
                this["Tokens_Categories"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YwPuFDBC9WurcgfPTV5sS/quC9jri+dXkU7PgKLcWn9pQuCSrz8WroD8b7CmgGrkJqOFCi5GLrdT2wxMFLg" +
            "N1lTwq1WwpX5FMxxRoedbwYnUnKsse0lOl9bNUF6KSOFsK80I0d/7FczTbFEsJh+aJWEUHUYU3mLDaMgJ+Oc0mO5r" +
            "Tt2q+OKatTjr5XwbYBO/A3CqR5Y7Vj6FZO7+ZYSxglUNB5p7gwjPmm3M+q6MVmYO3i7L+ktS/ft3vFIRyzjl3U5sw" +
            "VRkY3PkMBTaonwlkeHWddSL9q5TRiH0SKYTCU0yXaYLvm+SI0DGXJDT6/7Jl5xnCZTMvLwZnvs7NqoCTfByvCCWZal" +
            "X1w4D85lCc/3VKOD+AZISb6SlneGUwKMKrPaLdZPVngqKr5p4gIL9WYa77vMSHXoVamVIsH4ZlUtbe79LA/S+lwFUL" +
            "7nefRUdULVj+d0DSpkHuepuLWbpJj6lfYT0HHuogwe/LBnh+J+Ui7SCiw6T7WiOUzhlCFSHBA7MNidn0dM1An19i5S" +
            "jqs6YFfOEMbpav/eqq5nrQ5iW3gI8QvKVJUNuuXXRCX4m5CzgeMCQMPn50NLoTiC/Cn7Zy2/xFMmLJJ0CpadtcG6cK" +
            "hpSPGuZryNg8R+wmlkYewo3D2nZSL5ZdWClzI05+JMndRmsKY7dS4ZNn736AUNQ0256kxaL8Mga0ETD5aWsmALvudT" +
            "mLfx1ynO2y6Aljw4K9xhzfwEpBrJ4bSNjqahg6empuTvAPK/5rzHBjJ+EEIs2xcNlQr4zuZpxeUi1wOs2eOcZRSAVy" +
            "6C5s6xh8+cn1Ya9+WS6mONTtOcdKQs139zE1kZbnI2UWrSkNKawrZTXJxTbTahoHfnU7Q2OIOfkQ2BBpvrIjjxAWxf" +
            "+o8+Pf0dsOCGjICYi3+877cJ9Em5DuNiNNIiKPZIl1JB7eAlP4y64mDAVUU2Od0imqxWSXrvgXiWIkFmWQ2J19MAet" +
            "nn4FXZVLVlAs56zlw8FO66QXq5SVPIbFz6CYZ+3D2nrEVGaGFyX/9eJ0dtk4ostbX8u8zHMlrJP1SQYVF88EejVFwUw" +
            "dPbyhXS3+I9x+6LhxxRsdsgQiayu/ZD6qG8tu0BKmf2/vcq2OxT3DVi7ouqlqNvePwV3uLsNSh2ntLmUEYucDLsk+S" +
            "iKoT/kkYKyVNhiOEGvWCUYAK0BEzjrSlvCxLTEbRvdQGVBJNiKhYC0Lb3c8XGeCzE8gNll0/BpRLeb4npOVLMartK5" +
            "kSWp3OaSh92VvIkt5Bj0jYmg1zwZCAApTVf5Z7hWZ1nUMJMF+NiiEbvK0Q5ipipOmL02ZbC48XqPkWV9CtRUpFau02" +
            "YBleWa02OUIeSxaAmS6FTGJZ5ZTZON8dKVcLoiKoH5/dB8Et7HF4vcWhJK2ceL1nQ4JJytV7Z89F2Iux9vVkkWbM8s" +
            "LGQWmxyoTdcUhHHR9rOk/dggwgC1IDaMmJUVtI2nsGmDSWCaz8tcArZEXBXYSSDHmcu29fuvM+8DoJb+Bpugwn9ABA" +
            "pDbXEXl7h/FDulOvwl/FJT3PJicdqmyoRWak5yaxQLHyTkjn8tZDQqklfV8uqduX0jwM271kNFlp2L5vDMPhjrevkJ" +
            "tHPEJK6a7HVL7aFNNMxY+9ReKhITci+DD2rvXVpme9PxUsd1D3axuBml4U8xRhzhwXnVOU9UCtG18YfwTPXWHRU1Sd" +
            "Ofn8ixqOooxyYuKJr/39YkWobfEnNFk6GdWooM08esNKQvKP9y6TRMpkaqvPJtxTsPD7EZzck+X8Do7R0CQWasMNYF" +
            "o2gXMyMf0qrProUML3Yos5ek1i9A1gXcp9C3WJXG5IPsuzPQtcGb8t1V5NXBZajxMb01vVn+j1T4IZPl1UJ3yYHay2" +
            "INgw+rQxIZv4iv3jwTbbhZHQ4bszBWTo69FaDoV0S3GMrWcAF9fMphZG/2ic2TxuKNCGTC6HszhNp+y8NOA0gqgrot" +
            "KYH7uyBDSOBDvjn/2E9JnAN5WyYxPz1s0sCo+nEqbLScrZFIJl3FCzr8sWNtrBG3N4wjcgNanQAb6hCosPxC1txolU" +
            "hBhEsLo9hYt8TS5LEXAfZd1RaznKQGFbQgSQITIWHyRQpsjpxMbB1+iGRpT3Aq8nH+vNSQVrjAFuV3Zc2nC4GWuCbW" +
            "vPa7JKDfJHfEQj5ncFiGgHc7c0vNEZVpkuyCzMqtAK4TynIrGcxP0wNZXy5nhfYbHex+iJw1mojljSt7gt9lg5+eIp" +
            "G2weqIeepN4/g1j14xyW5s52SBdEwxbAanC/wx22g2jZ362B/CUwZIpFNRjeWQk9+U0WCNBgoP1RD/PIHnsOesbHdst" +
            "HecxXzRkD1bDO2BnDRrbd9Pe1GZg5wN8gdmyK0Rym5pFWkYIXFqqCrU4NXlSH5yrsZAmaPNLvKKNkxS8hK8aBni9c6" +
            "7NPEcv26AprDX0nhFVr6H5gNSjJfurnl4WCPyx3PAzEIow6xtr6Pi7vE82THJ/gRQg+WsmFtH4cThRTRcLJgw3Hftd" +
            "YyeAn4iSOGbJrHbXLB4s8FNCC4pNk3dNQgr008zMilIwrhiIx0CdPYQZVIprLCZWKkRmNeZZk+fj0IubGyDH2WKuBx" +
            "MP1bvsxxQxFWFqePnBScjLvRonj7ULVdk0rLonv5A8bVG/qlFhyLx6tteSxPvVzo1i7z4BxJih+gNaYOsmyEQN8sdK" +
            "0POnjE+dxfYldXkLq8FyVkXRJBEC1sNo71/hdXBn3wKRD0Y3u7gQmRFxDgzaoB0ZH17hYCxtP6+BSUzI4zC0zvraAq" +
            "mbt8sq1vz0IJlP7g4WbcR0eP6SBAnLJPKeoPVWg6RfM/OTjwXjxY+jO2BT+8DEXEICZjsVKjQvgLrQEIqntzWGm2tmn" +
            "/FSVpWct+DmKoAvg1RRX9WOaqgMZjWXIhf+YgoKj8WCDiz2aTBlwx8FXCtPMn51Ww0TgdYc9Ct43BPgu6FoqhZ4lFmjk" +
            "E0TigJ3jcwX+RpBX8psSEYUvY8b84u8HQHNuUMzEdZ3xb54J5caaBo+kxuXHkIptl/oyzA4Ctf8hP2pcLm2xs3KRap" +
            "RT7moQhf4ylAehie34xrP4NJ5LzmCx8j2KUQDrYgWZOCFak98fJnCzlgxvUiiL9hdrnh3jQJqDbBm4Gcn6V8PBuMlg" +
            "bPidD5O0vDcdZk5pGQqupuRzqX9EpDslM8hicjIq76regVUeViqwcfxY8MmNTwzuJdLNJq4hMEwaGcT/f0c7zoboRo" +
            "xaCKiWP0or5uzZ9a3c2KAmJumBkxO8lG/wiPgzhyCc+1hQjla6kNqqxl3xvy3EJWVr+OgAOBBa3Rt6/qs5ZUcwza2h" +
            "T+3dtL7JbbUcLQZgXVdZ/UyoMFCHaNG6y7fzcRTx3RTLsCMD0YpTwP1cwXBayJ1J94NIPSN7i39796NbZ2AtOkHn6gl" +
            "O584/OGmVaIY0FkMtgEheOZjFZydZuh+6yZNSN7T26nHAaiaXzm+rCTCuY/YfXBj7VmBWMru7ovg7gsbFzevSvtZ5B" +
            "Oegud22ml7GSR5JXxXG2VbA/mA9UqYYHZKtWc5TzFy5TMjoON8wfZ4jqhPjasUFGsynZOa9Dq2Bk6Or/bCHBMUh7qfYSPyqu6QoZTAe6zeNmpVpt3UqO1poaKc4JlnQYP1SyTKPZj0wk4YLeZX44EcvLzSxa9o8Sx0tojm+Bthd2hZJQ+awSOuxEDILDeXz/KEHzMbGWSYcwdrRjdabWJ7mhgYEpblg4xEtETNltvFS5XJ6mPluIIy1l+dcppqPwuR8CFJMjgvPYVquyROFVdj+jQDIF1QPinKpE3dcEACyitqIvTzsL8VvvGjcfcSKcmX3+qZRA+Fi7qyDZN6wS0A0unyFxGkjC11OnDUc9rfsO+AG39m+XBueZZ3z9/N3g0tVBWwdMsfCM7tV475mtNCYUDksAm8TNAZCJTeHs2LFqaUBCnGyq4Gg5l3mrw5BOdgWr8OP0/2RmtZ+Ru8fcQxyrwPNKi22PJ+k36vBOm6E6Mbq+lO6XA3AUncmfOfVhYJ2/okyo3zDPsYieb+zM9HmYFEHxmblhY3VhAAqscgcnBjiA6Et2ZEp0v4eYXNYZPSWIdMXWPWbUq6cmFt/3Nwil+1EBjiLhFXnnwMcALLVAlyMlU00dkE49mZPyTJzH1AvR9/Tc6AY3eQSFbWgMXI+6LmasWlK4vxpMnhcMaUT4RFRTLzdopd3yO7s/+Y5HDRQcoNV2xTrGgo5VVhvVDqOeg+8/6MOGhpWGxv8nF9+QqVx7WdCrpjPT+2M+fz1os1MplA2Ichja6054fDnWGj4kyhLKYm/7EciLAo1c9dDrvAAWR+0+r5PFtlRUeCtlqcAvE0Jhj0Co+kDpQQb4MKXMLgHinQon8GmRVlJ+V/rAnPHIgTd1eIixevXv6Pb9axwBNJgw9spySOANw6GhkAX38VOYmMlyxZCUAWcWU1uHYD38JxwCPQalvYOG1EgcwSPvI/AcTEbkqoeuPkNjNtXsjn6zWKDvevfbbnm/3Buv4f6yd+QDMBrR1LQAnm6QITgEag+c2BW0WkBSLrWdPglpjRey44OVYROWqroflpeSmmOnug+5F8Y5KPY+4WGXPpZC5wblItTiDk6PdtJCMuOUdWcyaIYIVHxjxDNWqCa0pro2eAefRjsQHlvSWWj5zBwyYvpDaNzojUsRqvMwDRdezq+18VP8AkisrIQCRjLPk2NG9/48Dm3e8srnqfLdCxZ/9p172CuSduAAivGAQHlWAxXgRHVAInXR0GlpnvTjF0+tX5T9FQLY/Z1XgmeWxt7mp2GaOZmN740enkn/D6/29RePVWkgm5c9qqT0Y2r+b7s6eY5xHB2JlpFT8zBi5/ZYaxB2qdkeDE0VMJPZAjE1qF18ecE0biV0494avW9m97olKW1uXpDRx911xPdXXqqDz7T1XPVpJnbBkzq7ANLJlnAfZekPJb/VFs3k3A/dkGvbWI7lhgk2H61NgDy7Mwboc9WLcv/RovYOy6BtqR8WlhPiy7x0u9MBxa2kSRv8rXU8Y2gaM+aoeQWX8CN8IuDj80w1RX/Z1OIoVJ2Q2D27uOQexv1RCNpPuIjUhLJtDKwF7fByGmqhF+vbJXwZuYZpImQA3z7l5eg15rOUdHPNjr0+hzrfPBU0LCQlPswF0hu+CE48/tJ45mWWw8kxFdQ6yPmogDZjCfU2BPiZ1dYYVChzYQjWF29fnBoSATc9aTUwvp+IlVVUd7505JKdjcfYeRwNCCCD6JmKtv1Blthx5tRZg43EQxUF5BslSWPAY/v/qm/6o2kjduajMcq2obEEwvjwPJvSMTSpYCpY23uqc4PvOH++4Z3OWl6OnNCq1LTpjc8DgQUFg8LE6bV09fK+HlUWocdERHnIYxD6795VMrr8XCpxjesdOEGM5rZBCT0+RfOSiQIgdPedZkKyRscnwlmNLshKiOuaz5sIJ+ME5vw2wiNM/3yyHSdwBE1LG56x/R+eVRKwzREWjBc5/1fYEUO1SL5TTLfjbsEBeUfDyZfTzEPvea9SBnjZZDcGssUW6r3lMhVTaRNbisua9kJlcykbXb2BAOVrYtg4V9Zb3tdJaVkUuF49FxMScp7+mwsT07JGWNQ12QMuD30x4G+m+TOIqe/F8BHdIB4XvkHfcN8x46wBXxFf5L7YM7OUH/hArio7Du9urpCX57MOT1DHriJMQQsM1SfzdYIfLwKFqn2/a1PK77iC7YHOsh+Lbk3x3+AqnjHqCwaXf2JUYcx/ecqngmXGU//CsWmibtP9F7kY1bkaIm6CnCZS502zoqnxhO1CTpmYhnC55i7nfemxCytcd7iQpYtCKUeyDAIstZ/w0bnEURopDN6aRTJj7r84ESqPfhPHA/OEJAFhh5TKwTGgrftFYN68iXQKhm7loW8mOKZYlwb2QABQ5sOsdRiPynTkYytRsWVx1SuohuHZF94U7AIZFmXBIuGuATuifGjGRX8l3z/IUlZgPKJwTJjrNaibgPpM8HPxt4DQa37chqJu/lMmxuSOiXp2KYJVM42Zr5CLqvFGIw2oacSMJkD2eYKW4oI+zNgSubHhm1XumeXBcUalY/NHFaxcaVx1AUEgFagzZDqepWx3wY4pfHSuJXyFGThjU/+pRVhSzQ2JiKZmbWonIAN8Vh57vNY3XSEMiLuCSQGva7dNWkq864XmTvaIjzayPevPfK8wHD1CYwkQ/DyNo1gAWc9yujhcMD2W+jLN3P/9Ye85fgBNv4etGsohE78Q/A1ueyN68ig3PFofJxhELlpH594LLRMC/G3o36sN1LGvqNOItNMCOpdkCvJ4+X2mwJa1EFRwx13mDqtwzVcAVmtu2yq/SH/B4s9IUg4Ec4jWwr+wnwVipxzp5ZVKYwM5stKck1fga68JZfADvpdLhvkeYucwL0fV30vTAVEoSsuvjJfgI+hvudczFsh7N+2BBmUNcMz4fYx+Cnvf9TbyYfTbmG9tjVCamyj+59I08gOXJ33+PKvXOfrESolQ2WnA/N55c7hUXId9+vJVDxeSi9vRszHMxIRj/YRVE0lnNVvSw0w8dEjziqEayJgLx5NMiEUNrLiJUyOfJt9bb/g1ZEyMldZHhsO5lPp34hxQOZKyd+iH7Odmx3MMjOIAjZ8s8sviaXLlqJGxFzgJKH5yV6Pvx72AvFKilAS1LzzTqpLw4zjZmPSxNZv5fKLMyPu2n6rtLeQs31yb1eXR8NHAWJGlV7yQuMGGgkkHv1JJU5ref9ngNjujOKgIstCIbkYgazLWVQ3gSiecjfWKmtmq2Pk8C08NLFZvIX873W+bTvDpoEZTzSCymeQo8qNBLuwP7jNrdmo4hX/IOTIVmKUMUPbdaL5Gfeaj+OxEF5LCKDZK1eGcLiLk8GY7ZfVWJXEwhHCCH4jbpuOuPUxluaoxv0L1mstmJSqg0id7fDF0RBUwXhMdYTf6S8M4D74XdEN9HCH5fchxDQ0J0NrmApFgfWyldmIS7OVpkBNV97rxWF/A4rqslIJ1Fpup/VtLCe381S1C6PRrhk/Ket+TyaxxzyxFd5DaQIA8OYVePTocfWko+9HRcNjrpoFpsQcarwPROG9K+M6NL65eiyQywBnKUUsjw91RnqZDuUqQAYadZ5f3KC2M0GIETQ1b0T1WPv6qOXAdoJV6MkulDxkStBd0R/kLtrFOrhRbjolqa79HNojskhW8UjFHX8PwiwXtyTpV4LusM7Ht3DPvMkrMdIO/P+Y2XQd5CXJCZicNUlBYEoWh6qZ1YPMNy6t55VX58+7p4+xdsO0vBuStMcZOJEkjnjFEWywupul/Cq8OZEHTorrJrP6cBItIrmBaeEbl6NMZk1RRorJZvhA/iyP5TU0tUNA2cIH8RmWfGbLCkiWuVRSldv6z/KET79ujKltmQrnVRKW0ZkW+6Hx5mrSWot6UXzoHKEYEU5ZlPwROS4WlYUQndcasa8Q5bMmqTM6a8DrGOLbj+5Z+MxzH2svmQ95Vl2N+u5FJBDEEWOT83Q8HNA+H3rN8TD7+BfGUbwn/mzRKO+SD9Z8dtRYfvqt/7LxckLP5h19Qxe6+Z4ntMRwg8MA30z83Pu4DdisiBAuJrmmS7WNIHLK3sdXyB8mXViX02kjsXk4/o44uvgJv46dK4DooOPTJUjejbRzDm3b0QqDhmmDn2g9scdBjLymv3gC9PwU9AbggMI037BZVgfu5NvOCSyYtbp+hauPt00HerXvHMLJnpJwdubVBeXwXU9OTp1elI5sJGlkOFOjkTnB/oW1i99I070aXfEt06sdeaQ7IVsgnXBlz4Fu4ycL+45Ebh4VvyJs776fD6qrpY5rVCjQvPycLIIYTZIMQG9Q2QMLuYkVsoPtes+nI0xhT15gyFyeKyzRK/EMx4VNFjW/Xb+KZTTp9KyNBVPyTSf/DaSEsXZNO/jBqqZ3fIQQSiVQhVjOZiRi2VEeBy8zR8R9KR853F9OyUituAW4wLuH8qfMwdzByMfJqVeNE/aPOiRxiMLANWWY4xj6/by4ltQKr4Xz5Ckn+V2X7pfqxVoUWJsdtoqDbAEjvfEMwr15gMpV4cWaTB9ylH/FBRanf0J/fKKuUq4JGlAdqPM/VsGVt615MI3a3wpwpYXtoQsZ1y4KdY8bbQJ26I2WEphuv26GBA46yI1I/29CHHnNoiOtidxEzh7IL5gLhizoPl2ARzWp5yOx0LBzbUlulVpdubfPiZdOHnG1jYlBLwXFeD9J7yViVWqIBbF2h0/bdu+vsjPGfRAjD0Vymn5KrLsxKlm7MSqHJTVy4h9bmzotiyXac4iGcT7CK0fI3KeD/uEhWxvVThtqPFKv94LdpKUtX2YvdEEy2TNL6I1/P9hRkk018+5k37A9zW0iivXP4hZDY1Pz2MONKgD2n4K57NYVCIOBY/zxrlQMBXtxNY/5l6lig39rtvtx9mm2w3UBgjjDji7crZFZnJGcSvudkzyJyF/DLbG/5p5zEDTdOk5UZeJVA0wT6ME4lILRbdpkWV2LEVOjdd9lq5LWBNjPrdRzNGSVTHRRWcJNs7JgUp2qW4RBxrs1eqhXA83xKnP45kpyrx/cy8oaaB9f7yFva9uNjhbfK5USh8yd2Qg8faQGkRoXv7ZxzfT5TiQBApqnTNKFBlHhhMqjZYBbQXDbANnDR74UG7aH5xLM+J6gPvLPoTExvWt1AQ8evYXpEUDyg+MW1FkahrxgExq2qa4U5QCjW5khgguysZJSMSLBGXFdMqmtnM7f11obXzZ7HLXPqZqbYgfk2gLkrQZV6cXVUadUtlM6oJrwlPYBquUxvVhwYCMToPRwSTkK3W/GQzF2zSU+WI70M5rZpH0/NIqdKyXN8EwD6xJNv7WP5Cehgi3iRPXnQgHrxGaTvpYSPCTDqDzaKO66QjVa+fyPf1+qp8pKunHxN3nVKIkFp6sskUJnEGibmupe2PwaN5PupWS9G+AIOSE7TbfTuFcwQaPBsQ+DCdrMDV5H8w3GDg/duM8pL01ivayyaFx9se5fB+UmVC+QhE51kmD6wk5ChBop2iW3YcbmaSUqiKtiWyq/YcyjwgJrV/Bd7Zwg4Wrgjx7cRJmmNptVdpGnniN5e4/mljU0UgwK/owBFaaNdcxG3EROv/BxbdGe53+g6BfLUrncP7GsiVmjeizHqRwkcAeZoRumzui+JOOb3s+y0ID3SRVw7S/QRLVeHv3UGpaRcU6Ss2oIjYo0KRNjK8uJWNYMWqLgZMuisprIC9wnCWn+zk5rOf8y9+BZAXTBPEt45fnL/byk6S+YCDdkqZBd35co4CyA2b1zMEEbQJXgV2f56Doe5lhcznIqGQl1n4iKcVCSV44xq0JdwEIRySMQ0eoFJyLkbtXHnV4w2219I8TPN/gqqg+OJitcf/el7hMqxvViGNk78t/phkVZek8wtqDC2ZE1wQVDGLMFg22nKzY0mDlx7ZQbHuagCX38Td/0Q7NtHsYzw5jdTgD7WaeESUopHzNbzm+mEwZ9PfJAKI0YhsD1DfL5mL5evavaQw+2MFI5MRTqpkW5zRk1+xphOibDl8E1y0zmgt4PWX+JJrfHZEbneGw2Cuha4oCj6he29Dc0wNPVIdWZhgNRD8UfkZigT3oIPcwFSuE0dwP7wTMHOGCETj4NcPWmpLVgz7Gz9RIlXsUUfGAQN/hpzrh0o9rdkGmoclpOX5XN17F7xZTRrEba8Wi7UkZ6y5bVZWz9NfwE7jWtdOnJrYFvFIZnyYTvd0+zZk+ZIsxhU0PdO4Par3M0agfD9sdS+RSwfL2QB57jpYR8B/tnrM1/6lP1jBaz7NJhTJZ3A+uO7CunqVuSb3MNC6/Ua5ojfWATzKLH1MRYQbRImOCMfLl2pqyNfYbkiFU9Ms34fm/0D5tuOQe97NiqRL7BcmkA5U5CNkYrCyU4WMSNVc/mSFtYnwZig6eUwYSumF25l0GWVlkk0+OztmH1jZtTU9YP0GUjT5+NT70LwYIGpPIMAgRMNwzZupGbaPIIiVAuxFYUWy3/VE3eXG6HGGpl8to9vd3S2Na/NnFwhawiFIQHFhbpXyJPfqwkmx8OjE0xeSstc4QazW8EXGhwwTWvqlU7VHY9/KZymKaWiNU/OO3zU+5Cv7XMpS1TeF8WKAFoDZVScwSnjnxKqMdq8jyaRZxPyj7FtsGcqzlzpo+0XJQ4DW19uESfxyI9Pqx4O8/YpjXYwuO7fi4Hr5hb+2Vxs2DksICZGCWTEtEdqMj4al1H8VuZO6DGAm17r0bH6xJDNs44grEHsh58hvFDG1PyXCk7ntTxCvibC5bTslRT8giJknB/edqJ2pTgRdGryF4kFDZmVqH/biOuWtys00gPLp9ktnn/nmsu2LK35braKQtGoXcQ7Z3UyQfz8qY/0aiiJ6qypHLz+kD+gRf+Xxsc2O4CNrkK+D7zwotC2D67X8JbnAWGUmok5Jf1fewl3feaoMJm0AuudRzqlKSRPXlYHI+13xYAS9EVwp9OaYOFrGPo3EYCEKvtCUUGJR1RpyMtKFu8bo2cqV5Q7vy2D5I/0Mae+tGTBXqaRN6QH1ZvVaRyvAVJVIq41OH1BOb27SMzfi8XY9fDsX+aP8m6hKHDbE2nEbUr40tOFIEhiW4FYF2RGRtcrqJjwsg6T86+Gvbb97uxJXLZA+hcIYngYgAEWxeGTQeLXBxqIjkFtuuPCeUcWCS5FxVI2GT+voeht3Z6HfEp1qUDZ/kuUUFVjM3t15y+UNNtYet9vBxtzdh+4xyC4XW2EyKCuskIXBVYAANmj7Bpf61BEwpf7D2kt7upmFU2Csq8jjNVNz+gPGz/tVriQVwqLqi/MBDhYsLyBuWEukmsdV" +
            "kVGBANHOtvyjol/rdn0J9bCZ7OM6VEqrvddO47XBKGVesif+8g41W/aFgWVXsdfQj3WSJHZvFs9CxPtsgml+d/qlXA" +
            "43XoToi+9qTpIt1he0MvpYfY9Ok9eSbBDv7QIbhH69oKWWBc20xrMKXwgaFLbkNvr6WZfwlRqDoS6ETddcd85+y/aBgV" +
            "QFTWlX92G2JRX8QoeaxX5/KC3G9VbIPfgMULQLkMI3LhNpF8Re20GDuvYi+ET+b6JqUbUrfvoPy9hC5rf+9InL4PhD" +
            "TTkflM5YPWlBBcJspDsoqTaf3OgpLKIqJ0b++5Ng8RoCq7ioDmeR5ibJrMbc4bPQ5yb2eKEl/jIhSBzAJkvdTF20BD" +
            "JJvhn60gq8sqCUINpRm2vRywfQwlKXVL15CiZHVMc1gGn/RkV538N/XA49SyZpyidiZu5+EQd4ozlrIzpb8bJWZ7kY" +
            "POHcw3m2QiNRuqyPbYZR21jgymH12geEEWy9BUH8fqj+tPU1RCR1KdZLhOztj+JsHigBRA2a2wpeRuyuye4p2PYfOk" +
            "lNyZWPTqNjvZn6nNqd3Ib4qzqnKb3OMm2jUKIV/atCQ1B0XWJhile+75g860zzkrlU5lSUBOR1TkV9qULhOytKpeLn" +
            "S86XhPu8zV8Ag8EX5OZvSCLmmS6tIDjVZ7x1vZZ1VLXyxeC3mtwembhqjCsAb49JyA0TSsLcI8bgHwLJ+Ap4hE0s/5" +
            "Rtj4QaXQnNc50Yi8mYZ0mB+IVKW8UuAu9BuZZV0eoyn+3qx68v775tJ7GKQjpn7nmI/Bq3Ivr5uRc1pIB/Xz3xA1Fa" +
            "6zB7Zcgh8PiqXEpN2shbbDZuq8kf1Ash6hJYz2ZT91qvDp73AT5C2fqd2Xgem2LmoNq0IWkSDL833zAl5hNqeSHIpf" +
            "R7a9AiRXSzt1iK+3mHbdx/Tjj/OebTkesndz7SjrlbK5RFob/AgGwW1k2YTdjtauibRrGpgmxKNCZzz32Nl1OQWcOt" +
            "7ndEFPaoeqDDgKvSzycRTi1TvYLy6L921kVdC0DcwyV1VmjOYUy6ViHQg/ppQ0FFYWlZgsblkV8wx+hHt5g6Wa6iKC" +
            "LM7hF24SvX9eAMGSebDXG4v2/QtUG0ElOMlftIzBk+QBu8pC+oBBP9GAc3p0XkUohUzGgu2fLbvdO480VSUk71iJA6" +
            "cv3kPGW8rwvphbf3v7lk5eadBmaXtXJU8DsUP1KGUWdkNS3URDwJh4+Tdq3KpEHCKFRrIjJPrF0dTMItdiWNarb+rK" +
            "Do3ge7qR7i4WJWcCgUHOWb521hkrnwr1WcsOY=")]
        public string Tokens_Products {
            get {
                return ((string)(this["Tokens_Products"]));
            }
            set {
                this["Tokens_Products"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("635585648428354976")]
        public long Timestamp_LastTokenUpdate {
            get {
                return ((long)(this["Timestamp_LastTokenUpdate"]));
            }
            set {
                this["Timestamp_LastTokenUpdate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{}")]
        public string OptionsInfo {
            get {
                return ((string)(this["OptionsInfo"]));
            }
            set {
                this["OptionsInfo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Setting {
            get {
                return ((string)(this["Setting"]));
            }
            set {
                this["Setting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{}")]
        public string SavedResultInfos {
            get {
                return ((string)(this["SavedResultInfos"]));
            }
            set {
                this["SavedResultInfos"] = value;
            }
        }
    }
}
