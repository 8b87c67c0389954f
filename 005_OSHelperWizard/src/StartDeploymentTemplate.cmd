rem Deployment: receives the image by multicast on {0} port {1} and applies it to the first disk.
md X:\Deploy
expand X:\Windows\System32\DeploymentFiles.cab -F:* X:\Deploy
X:\Deploy\uftpd.exe -M {0} -p {1} -D C:\Deploy -d
X:\Windows\System32\imagex.exe /apply C:\Deploy\image.wim 1 C:\
